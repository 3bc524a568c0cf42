#!/usr/bin/env python3
"""Stand-in for the boleto REST API (RemessaDTO in, RetornoDTO / RetornoPDFDTO out), for tests and
tries. Listens on 127.0.0.1 (port, user and password from the command line: 8087 elneria segredo by
default). The Authorization header carries Base64 of "user:password", without a scheme.
  POST /boleto/salvar        stores each boleto of "dados" and answers a RetornoDTO for each
                             (codigo 1, with its nossoNumero), or codigo 0 with the reason
  POST /boleto/obterDadosPDF answers a RetornoPDFDTO whose "dados" is a PDF made from the stored
                             boleto, or codigo 0 and detalhamento for an unknown one
Wrong credentials get codigo 0 and "Usuário ou senha inválidos". State lives in memory.
Usage: python3 stubs/boletos.py [porta] [usuario] [senha]
"""
import base64
import json
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

PORTA, USUARIO, SENHA = (sys.argv[1:] + ['8087', 'elneria', 'segredo'][len(sys.argv) - 1:])[:3]
trava = threading.Lock()
boletos = {}  # (empresaChaveAcesso, identificador) -> documento


def pdf(linhas):
    """A one-page PDF with a Helvetica line per text."""
    texto = ''.join(f'({l.replace(chr(92), "").replace("(", "[").replace(")", "]")}) \'\n' for l in linhas)
    conteudo = f'BT /F1 11 Tf 14 TL 50 800 Td\n{texto}ET'
    objetos = ['<< /Type /Catalog /Pages 2 0 R >>', '<< /Type /Pages /Kids [4 0 R] /Count 1 >>',
               '<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>',
               '<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents 5 0 R >>',
               f'<< /Length {len(conteudo.encode("latin-1"))} >>\nstream\n{conteudo}\nendstream']
    saida, posicoes = '%PDF-1.4\n', []
    for i, objeto in enumerate(objetos, 1):
        posicoes.append(len(saida.encode('latin-1')))
        saida += f'{i} 0 obj\n{objeto}\nendobj\n'
    xref = len(saida.encode('latin-1'))
    saida += f'xref\n0 {len(objetos) + 1}\n0000000000 65535 f \n' + ''.join(f'{p:010d} 00000 n \n' for p in posicoes)
    saida += f'trailer\n<< /Size {len(objetos) + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n'
    return saida.encode('latin-1', 'replace')


def salvar(remessa):
    retornos = []
    for documento in remessa.get('dados') or []:
        chave = (remessa.get('empresaChaveAcesso'), documento.get('identificador'))
        if not documento.get('identificador') or not documento.get('valor'):
            retornos.append({'codigo': 0, 'detalhamento': 'Boleto sem identificador ou valor', 'pkExternaRegistro': documento.get('pkExterna')})
            continue
        documento['nossoNumeroSequencial'] = documento.get('nossoNumeroSequencial') or str(len(boletos) + 1)
        documento['nossoNumeroFormatado'] = documento['nossoNumeroSequencial'].zfill(10) + '-' + str(sum(map(int, documento['nossoNumeroSequencial'])) % 10)
        boletos[chave] = documento
        retornos.append({'codigo': 1, 'detalhamento': 'Boleto registrado', 'identificadorRegistro': documento['identificador'],
                         'pkExternaRegistro': documento.get('pkExterna'), 'dados': documento})
    return retornos


def obter_pdf(remessa):
    documento = (remessa.get('dados') or [{}])[0]
    boleto = boletos.get((remessa.get('empresaChaveAcesso'), documento.get('identificador')))
    if boleto is None:
        return {'codigo': 0, 'detalhamento': f'Boleto {documento.get("identificador")} não encontrado', 'identificadorRegistro': documento.get('identificador')}
    pagador = boleto.get('pagador') or {}
    linhas = ['BOLETO', f'Nosso numero: {boleto["nossoNumeroFormatado"]}', f'Numero: {boleto.get("numero")}',
              f'Pagador: {pagador.get("nomeRazaoSocial")} - {pagador.get("cpfCnpj")}', f'Vencimento: {boleto.get("dataVencimento")}',
              f'Valor: {boleto.get("valor")}', f'Parcela: {boleto.get("numeroParcela")}/{boleto.get("quantidadeParcelas")}']
    return {'codigo': 1, 'detalhamento': 'PDF gerado', 'identificadorRegistro': boleto['identificador'],
            'pkExternaRegistro': boleto.get('pkExterna'), 'dados': base64.b64encode(pdf(linhas)).decode()}


class Boletos(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'  # answers "Expect: 100-continue" before the body is sent

    def do_POST(self):
        remessa = json.loads(self.rfile.read(int(self.headers.get('Content-Length', 0))) or b'{}')
        autorizado = self.headers.get('Authorization') == base64.b64encode(f'{USUARIO}:{SENHA}'.encode()).decode()
        negado = {'codigo': 0, 'detalhamento': 'Usuário ou senha inválidos'}
        with trava:
            if self.path.endswith('/boleto/salvar'):
                resposta = salvar(remessa) if autorizado else [negado for _ in remessa.get('dados') or [{}]]
            elif self.path.endswith('/boleto/obterDadosPDF'):
                resposta = obter_pdf(remessa) if autorizado else negado
            else:
                self.send_error(404)
                return
        corpo = json.dumps(resposta).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(corpo)))
        self.end_headers()
        self.wfile.write(corpo)

    def log_message(self, formato, *args):
        pass


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(PORTA)), Boletos).serve_forever()
