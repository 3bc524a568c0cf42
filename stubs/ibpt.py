#!/usr/bin/env python3
"""Stand-in for the IBPT tax API (https://apidoni.ibpt.org.br/api/v1/produtos and /servicos), for
tests and tries. ProdutoIBPT.GetUrlConsulta fixes that URL, so the name reaches this server
through an /etc/hosts line (127.0.0.1 apidoni.ibpt.org.br) and it serves TLS with a certificate
for that name that Mono trusts (see README and verificar.sh). Listens on 127.0.0.1:443 by default.
Answers the code asked from a small table of rates (per UF), with the tax amounts computed from
the "valor" asked; an unknown code gets 404.
Usage: python3 stubs/ibpt.py certificado.pem chave.pem [porta]
"""
import json
import ssl
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

# (tipo, codigo) -> descricao, nacional, importado, estadual, municipal
TABELA = {
    ('produtos', '22030000'): ('Cervejas de malte', 13.45, 15.45, 18.00, 0.00),
    ('produtos', '84713012'): ('Computadores portateis', 11.32, 15.11, 12.00, 0.00),
    ('servicos', '0107'): ('Suporte tecnico em informatica', 13.45, 0.00, 0.00, 2.00),
}


class Ibpt(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        tipo = url.path.rstrip('/').rpartition('/')[2]
        pedido = {k: v[0] for k, v in parse_qs(url.query, keep_blank_values=True).items()}
        linha = TABELA.get((tipo, pedido.get('codigo', '')))
        if linha is None or not pedido.get('token'):
            self.send_error(404 if linha is None else 403)
            return
        descricao, nacional, importado, estadual, municipal = linha
        valor = float(pedido.get('valor') or 0)
        resposta = {'codigo': pedido['codigo'], 'uf': pedido.get('uf'), 'ex': int(pedido.get('ex') or 0), 'descricao': descricao,
                    'nacional': nacional, 'importado': importado, 'estadual': estadual, 'municipal': municipal,
                    'tipo': '0' if tipo == 'produtos' else '1', 'vigenciaInicio': '01/01/2026', 'vigenciaFim': '31/12/2026',
                    'chave': 'A1B2C3', 'versao': '26.1.A', 'fonte': 'IBPT', 'valor': valor,
                    'valorTributoNacional': round(valor * nacional / 100, 2), 'valorTributoEstadual': round(valor * estadual / 100, 2),
                    'valorTributoImportado': round(valor * importado / 100, 2), 'valorTributoMunicipal': round(valor * municipal / 100, 2)}
        corpo = json.dumps(resposta).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(corpo)))
        self.end_headers()
        self.wfile.write(corpo)

    def log_message(self, formato, *args):
        pass


if __name__ == '__main__':
    servidor = ThreadingHTTPServer(('127.0.0.1', int(sys.argv[3]) if len(sys.argv) > 3 else 443), Ibpt)
    contexto = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    contexto.load_cert_chain(sys.argv[1], sys.argv[2])
    servidor.socket = contexto.wrap_socket(servidor.socket, server_side=True)
    servidor.serve_forever()
