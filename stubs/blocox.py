#!/usr/bin/env python3
"""Stand-in for the BlocoX web service (SOAP 1.1, namespace http://webservices.sef.sc.gov.br/wsDfeSiv/),
for tests and tries. Listens on 127.0.0.1 (port from the command line, 8086 by default), any path.

  TransmitirArquivo              unzips pXmlCompactado, requires an XML signature in the file, stores
                                 it and answers a Resposta with a new receipt (situation 0, waiting)
  ConsultarProcessamentoArquivo  processes a waiting file (situation 1) and answers its state
  ReprocessarArquivo             puts a processed file back to waiting (situation 0)
  CancelarArquivo                cancels the file (situation 3)
The last three read the Recibo from the signed Manutencao XML in pXml and answer a
RespostaManutencao; an unknown receipt, a missing signature or a cancelled file is rejected
(SituacaoOperacaoCodigo 1). State lives in memory while the process runs.
Usage: python3 stubs/blocox.py [porta]
"""
import base64
import io
import itertools
import sys
import threading
import xml.etree.ElementTree as ET
import zipfile
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

NS = 'http://webservices.sef.sc.gov.br/wsDfeSiv/'
SOAP = 'http://schemas.xmlsoap.org/soap/envelope/'
DSIG = 'http://www.w3.org/2000/09/xmldsig#'
SITUACOES = {0: 'Aguardando processamento', 1: 'Processado', 3: 'Cancelado'}

trava = threading.Lock()
sequencia = itertools.count(1)
arquivos = {}  # recibo -> {'situacao': int, 'xml': bytes}


def assinado(xml):
    return xml.find(f'.//{{{DSIG}}}Signature') is not None


def transmitir(parametro):
    dados = base64.b64decode(parametro)
    with zipfile.ZipFile(io.BytesIO(dados)) as zip:
        conteudo = zip.read(zip.namelist()[0])
    if not assinado(ET.fromstring(conteudo)):
        return ('<Resposta Versao="1.0"><Recibo></Recibo><SituacaoProcessamentoCodigo>2</SituacaoProcessamentoCodigo>'
                '<SituacaoProcessamentoDescricao>Rejeitado</SituacaoProcessamentoDescricao><Mensagem>Arquivo sem assinatura digital</Mensagem></Resposta>')
    recibo = f'{datetime.now():%Y%m%d}{next(sequencia):06d}'
    arquivos[recibo] = {'situacao': 0, 'xml': conteudo}
    return (f'<Resposta Versao="1.0"><Recibo>{recibo}</Recibo><SituacaoProcessamentoCodigo>0</SituacaoProcessamentoCodigo>'
            f'<SituacaoProcessamentoDescricao>{SITUACOES[0]}</SituacaoProcessamentoDescricao><Mensagem>Arquivo recebido com sucesso</Mensagem></Resposta>')


def manutencao(operacao, parametro):
    pedido = ET.fromstring(parametro)
    recibo = pedido.findtext('.//Recibo') or ''
    arquivo = arquivos.get(recibo)
    if not assinado(pedido):
        return resposta(1, 'Pedido sem assinatura digital', recibo, None)
    if arquivo is None:
        return resposta(1, f'Recibo {recibo} não encontrado', recibo, None)
    if arquivo['situacao'] == 3:
        return resposta(1, 'Arquivo cancelado', recibo, arquivo)
    if operacao == 'ConsultarProcessamentoArquivo':
        arquivo['situacao'] = 1
    elif operacao == 'ReprocessarArquivo':
        arquivo['situacao'] = 0
    elif operacao == 'CancelarArquivo':
        arquivo['situacao'] = 3
    return resposta(0, 'Operação realizada com sucesso', recibo, arquivo)


def resposta(codigo, descricao, recibo, arquivo):
    situacao = '' if arquivo is None else (f'<Arquivo><Recibo>{recibo}</Recibo><SituacaoProcessamentoCodigo>{arquivo["situacao"]}</SituacaoProcessamentoCodigo>'
                                           f'<SituacaoProcessamentoDescricao>{SITUACOES[arquivo["situacao"]]}</SituacaoProcessamentoDescricao></Arquivo>')
    return (f'<RespostaManutencao Versao="1.0"><SituacaoOperacaoCodigo>{codigo}</SituacaoOperacaoCodigo>'
            f'<SituacaoOperacaoDescricao>{descricao}</SituacaoOperacaoDescricao>{situacao}</RespostaManutencao>')


class BlocoX(BaseHTTPRequestHandler):
    def do_POST(self):
        corpo = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        operacao = self.headers.get('SOAPAction', '').strip('"').rpartition('/')[2]
        chamada = ET.fromstring(corpo).find(f'{{{SOAP}}}Body')[0]
        parametro = chamada[0].text or ''
        with trava:
            resultado = transmitir(parametro) if operacao == 'TransmitirArquivo' else manutencao(operacao, parametro)
        xml = (f'<?xml version="1.0" encoding="utf-8"?><s:Envelope xmlns:s="{SOAP}"><s:Body><{operacao}Response xmlns="{NS}">'
               f'<{operacao}Result>{escape(resultado)}</{operacao}Result></{operacao}Response></s:Body></s:Envelope>').encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(xml)))
        self.end_headers()
        self.wfile.write(xml)

    def log_message(self, formato, *args):
        pass


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8086), BlocoX).serve_forever()
