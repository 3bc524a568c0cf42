#!/usr/bin/env python3
"""Stand-in for the SEFAZ NF-e web services (SOAP 1.1 and 1.2 over HTTP), for tests and tries.

Listens on 127.0.0.1 (port from the command line, 8085 by default) and answers every path: the
operation comes from the SOAPAction (SOAP 1.1) or the action of the Content-Type (SOAP 1.2), the
service namespace and the request from the nfeDadosMsg element of the body; an action outside that
namespace is an unknown operation (HTTP 500). State lives in memory while the process runs:
  consStatServ  -> retConsStatServ 107 for the cUF and tpAmb asked
  enviNFe       -> each NFe must be signed and have its key in infNFe/@Id; it gets a protocol;
                   indSinc 1 answers the protocols, 0 answers a receipt (nRec)
  consReciNFe   -> the protocols of that receipt's lot (106 when the receipt is unknown)
  consSitNFe    -> the protocol and events of an authorized key (217 when unknown)
  inutNFe       -> voids the range asked (563 when it overlaps a voided range)
  envEvento     -> records cancellation (110111) and correction (110110) events of an authorized
                   key (494 for an unknown key, 573 for a second cancellation)
Usage: python3 stubs/sefaz.py [porta]
"""
import itertools
import re
import sys
import threading
import xml.etree.ElementTree as ET
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

NFE = 'http://www.portalfiscal.inf.br/nfe'
DSIG = 'http://www.w3.org/2000/09/xmldsig#'
ENVELOPES = {'1.1': 'http://schemas.xmlsoap.org/soap/envelope/', '1.2': 'http://www.w3.org/2003/05/soap-envelope'}

trava = threading.Lock()
sequencia = itertools.count(1)
notas = {}      # chave -> {'nProt', 'dhRecbto', 'digVal', 'eventos': [..]}
lotes = {}      # nRec -> [protNFe xml]
inutilizadas = []  # (cUF, ano, CNPJ, mod, serie, ini, fim)


def agora():
    return datetime.now().astimezone().replace(microsecond=0).isoformat()


def numero(prefixo):
    return f'{prefixo}{datetime.now():%y}{next(sequencia):012d}'


def texto(elemento, nome):
    achado = elemento.find(f'.//{{{NFE}}}{nome}')
    return achado.text if achado is not None and achado.text is not None else ''


def el(nome, valor):
    return f'<{nome}>{valor}</{nome}>'


def prot_nfe(chave, versao, tp_amb):
    nota = notas[chave]
    return (f'<protNFe versao="{versao}"><infProt Id="ID{nota["nProt"]}">{el("tpAmb", tp_amb)}{el("verAplic", "SEFAZ-STANDIN")}'
            f'{el("chNFe", chave)}{el("dhRecbto", nota["dhRecbto"])}{el("nProt", nota["nProt"])}{el("digVal", nota["digVal"])}'
            f'{el("cStat", 100)}{el("xMotivo", "Autorizado o uso da NF-e")}</infProt></protNFe>')


def rejeicao(chave, versao, tp_amb, c_stat, motivo):
    return (f'<protNFe versao="{versao}"><infProt>{el("tpAmb", tp_amb)}{el("verAplic", "SEFAZ-STANDIN")}{el("chNFe", chave)}'
            f'{el("dhRecbto", agora())}{el("cStat", c_stat)}{el("xMotivo", motivo)}</infProt></protNFe>')


def status(pedido, versao):
    return (f'<retConsStatServ xmlns="{NFE}" versao="{versao}">{el("tpAmb", texto(pedido, "tpAmb"))}{el("verAplic", "SEFAZ-STANDIN")}'
            f'{el("cStat", 107)}{el("xMotivo", "Servico em Operacao")}{el("cUF", texto(pedido, "cUF"))}{el("dhRecbto", agora())}{el("tMed", 1)}</retConsStatServ>')


def autorizacao(pedido, versao):
    tp_amb = '2'
    protocolos = []
    for nfe in pedido.findall(f'{{{NFE}}}NFe'):
        inf = nfe.find(f'{{{NFE}}}infNFe')
        tp_amb = texto(inf, 'tpAmb') or tp_amb
        chave = (inf.get('Id') or '')[3:]
        assinatura = nfe.find(f'{{{DSIG}}}Signature')
        if not re.fullmatch(r'[0-9]{44}', chave) or not (inf.get('Id') or '').startswith('NFe'):
            protocolos.append(rejeicao(chave, versao, tp_amb, 502, 'Rejeicao: Erro na Chave de Acesso - Campo Id nao corresponde a concatenacao dos campos correspondentes'))
        elif assinatura is None:
            protocolos.append(rejeicao(chave, versao, tp_amb, 298, 'Rejeicao: Assinatura difere do padrao do Sistema'))
        elif chave in notas:
            protocolos.append(rejeicao(chave, versao, tp_amb, 204, 'Rejeicao: Duplicidade de NF-e'))
        else:
            notas[chave] = {'nProt': numero('1'), 'dhRecbto': agora(), 'eventos': [],
                            'digVal': assinatura.findtext(f'.//{{{DSIG}}}DigestValue') or ''}
            protocolos.append(prot_nfe(chave, versao, tp_amb))
    n_rec = numero('3')
    lotes[n_rec] = (tp_amb, protocolos)
    cabecalho = f'{el("tpAmb", tp_amb)}{el("verAplic", "SEFAZ-STANDIN")}'
    if texto(pedido, 'indSinc') == '1':
        return (f'<retEnviNFe xmlns="{NFE}" versao="{versao}">{cabecalho}{el("cStat", 104)}{el("xMotivo", "Lote processado")}'
                f'{el("cUF", 35)}{el("dhRecbto", agora())}{"".join(protocolos)}</retEnviNFe>')
    return (f'<retEnviNFe xmlns="{NFE}" versao="{versao}">{cabecalho}{el("cStat", 103)}{el("xMotivo", "Lote recebido com sucesso")}'
            f'{el("cUF", 35)}{el("dhRecbto", agora())}<infRec>{el("nRec", n_rec)}{el("tMed", 1)}</infRec></retEnviNFe>')


def recibo(pedido, versao):
    n_rec = texto(pedido, 'nRec')
    tp_amb = texto(pedido, 'tpAmb')
    if n_rec not in lotes:
        return (f'<retConsReciNFe xmlns="{NFE}" versao="{versao}">{el("tpAmb", tp_amb)}{el("verAplic", "SEFAZ-STANDIN")}{el("nRec", n_rec)}'
                f'{el("cStat", 106)}{el("xMotivo", "Lote nao localizado")}{el("cUF", 35)}{el("dhRecbto", agora())}</retConsReciNFe>')
    return (f'<retConsReciNFe xmlns="{NFE}" versao="{versao}">{el("tpAmb", tp_amb)}{el("verAplic", "SEFAZ-STANDIN")}{el("nRec", n_rec)}'
            f'{el("cStat", 104)}{el("xMotivo", "Lote processado")}{el("cUF", 35)}{el("dhRecbto", agora())}{"".join(lotes[n_rec][1])}</retConsReciNFe>')


def situacao(pedido, versao):
    chave = texto(pedido, 'chNFe')
    tp_amb = texto(pedido, 'tpAmb')
    cabecalho = f'{el("tpAmb", tp_amb)}{el("verAplic", "SEFAZ-STANDIN")}'
    if chave not in notas:
        return (f'<retConsSitNFe xmlns="{NFE}" versao="{versao}">{cabecalho}{el("cStat", 217)}'
                f'{el("xMotivo", "Rejeicao: NF-e nao consta na base de dados da SEFAZ")}{el("cUF", 35)}{el("dhRecbto", agora())}{el("chNFe", chave)}</retConsSitNFe>')
    cancelada = any(e['tpEvento'] == '110111' for e in notas[chave]['eventos'])
    c_stat, motivo = (101, 'Cancelamento de NF-e homologado') if cancelada else (100, 'Autorizado o uso da NF-e')
    eventos = ''.join(e['xml'] for e in notas[chave]['eventos'])
    return (f'<retConsSitNFe xmlns="{NFE}" versao="{versao}">{cabecalho}{el("cStat", c_stat)}{el("xMotivo", motivo)}{el("cUF", 35)}'
            f'{el("dhRecbto", agora())}{el("chNFe", chave)}{prot_nfe(chave, versao, tp_amb)}{eventos}</retConsSitNFe>')


def inutilizacao(pedido, versao):
    campos = [texto(pedido, n) for n in ('tpAmb', 'cUF', 'ano', 'CNPJ', 'mod', 'serie', 'nNFIni', 'nNFFin')]
    tp_amb, c_uf, ano, cnpj, mod, serie, ini, fim = campos
    faixa = (c_uf, ano, cnpj, mod, serie)
    if pedido.find(f'.//{{{DSIG}}}Signature') is None:
        c_stat, motivo, n_prot = 298, 'Rejeicao: Assinatura difere do padrao do Sistema', ''
    elif int(ini) > int(fim):
        c_stat, motivo, n_prot = 220, 'Rejeicao: Faixa de inutilizacao invalida', ''
    elif any(f[:5] == faixa and int(ini) <= f[6] and int(fim) >= f[5] for f in inutilizadas):
        c_stat, motivo, n_prot = 563, 'Rejeicao: Ja existe pedido de Inutilizacao com a mesma faixa de inutilizacao', ''
    else:
        inutilizadas.append(faixa + (int(ini), int(fim)))
        c_stat, motivo, n_prot = 102, 'Inutilizacao de numero homologado', numero('1')
    return (f'<retInutNFe xmlns="{NFE}" versao="{versao}"><infInut>{el("tpAmb", tp_amb)}{el("verAplic", "SEFAZ-STANDIN")}'
            f'{el("cStat", c_stat)}{el("xMotivo", motivo)}{el("cUF", c_uf)}{el("ano", ano)}{el("CNPJ", cnpj)}{el("mod", mod)}'
            f'{el("serie", serie)}{el("nNFIni", ini)}{el("nNFFin", fim)}{el("dhRecbto", agora())}{el("nProt", n_prot)}</infInut></retInutNFe>')


def evento(pedido, versao):
    respostas = []
    tp_amb = texto(pedido, 'tpAmb')
    for ev in pedido.findall(f'{{{NFE}}}evento'):
        chave, tp_evento, seq = texto(ev, 'chNFe'), texto(ev, 'tpEvento'), texto(ev, 'nSeqEvento')
        n_prot = ''
        if ev.find(f'{{{DSIG}}}Signature') is None:
            c_stat, motivo = 298, 'Rejeicao: Assinatura difere do padrao do Sistema'
        elif chave not in notas:
            c_stat, motivo = 494, 'Rejeicao: Chave de Acesso inexistente'
        elif tp_evento == '110111' and any(e['tpEvento'] == '110111' for e in notas[chave]['eventos']):
            c_stat, motivo = 573, 'Rejeicao: Duplicidade de Evento'
        elif tp_evento == '110111' and texto(ev, 'nProt') != notas[chave]['nProt']:
            c_stat, motivo = 222, 'Rejeicao: Protocolo de Autorizacao de Uso difere do cadastrado'
        else:
            c_stat, motivo, n_prot = 135, 'Evento registrado e vinculado a NF-e', numero('1')
        ret = (f'<retEvento versao="1.00"><infEvento>{el("tpAmb", tp_amb)}{el("verAplic", "SEFAZ-STANDIN")}{el("cOrgao", texto(ev, "cOrgao"))}'
               f'{el("cStat", c_stat)}{el("xMotivo", motivo)}{el("chNFe", chave)}{el("tpEvento", tp_evento)}{el("nSeqEvento", seq)}'
               f'{el("dhRegEvento", agora())}{el("nProt", n_prot)}</infEvento></retEvento>')
        if c_stat == 135:
            notas[chave]['eventos'].append({'tpEvento': tp_evento, 'xml': f'<procEventoNFe versao="1.00">{ret}</procEventoNFe>'})
        respostas.append(ret)
    return (f'<retEnvEvento xmlns="{NFE}" versao="1.00">{el("idLote", texto(pedido, "idLote"))}{el("tpAmb", tp_amb)}'
            f'{el("verAplic", "SEFAZ-STANDIN")}{el("cOrgao", 35)}{el("cStat", 128)}{el("xMotivo", "Lote de Evento Processado")}{"".join(respostas)}</retEnvEvento>')


SERVICOS = {'consStatServ': status, 'enviNFe': autorizacao, 'consReciNFe': recibo, 'consSitNFe': situacao,
            'inutNFe': inutilizacao, 'envEvento': evento}


class Sefaz(BaseHTTPRequestHandler):
    def do_POST(self):
        corpo = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        tipo = self.headers.get('Content-Type', '')
        acao = (self.headers.get('SOAPAction') or (re.search(r'action="?([^";]+)', tipo) or [None, ''])[1]).strip('"')
        soap = '1.2' if 'application/soap+xml' in tipo else '1.1'
        operacao = acao.rpartition('/')[2]
        envelope = ET.fromstring(corpo)
        dados = envelope.find(f'{{{ENVELOPES[soap]}}}Body')[0]
        namespace = dados.tag[1:].split('}')[0]
        if not acao.startswith(namespace + '/'):
            self.send_error(500, f'Operacao desconhecida: {acao}')
            return
        pedido = dados if dados.tag.split('}')[1] in SERVICOS else dados[0]
        nome = pedido.tag.split('}')[1]
        with trava:
            resposta = SERVICOS[nome](pedido, pedido.get('versao', ''))
        cabecalho = envelope.find(f'{{{ENVELOPES[soap]}}}Header')
        cabecalho = ET.tostring(cabecalho[0], encoding='unicode') if cabecalho is not None and len(cabecalho) else ''
        elemento = 'nfeResultMsg' if namespace.endswith('4') else f'{operacao}Result'
        xml = (f'<?xml version="1.0" encoding="utf-8"?><env:Envelope xmlns:env="{ENVELOPES[soap]}">'
               f'{"<env:Header>" + cabecalho + "</env:Header>" if cabecalho else ""}'
               f'<env:Body><{elemento} xmlns="{namespace}">{resposta}</{elemento}></env:Body></env:Envelope>').encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'application/soap+xml; charset=utf-8' if soap == '1.2' else 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(xml)))
        self.end_headers()
        self.wfile.write(xml)

    def log_message(self, formato, *args):
        pass


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8085), Sefaz).serve_forever()
