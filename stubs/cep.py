#!/usr/bin/env python3
"""Stand-in for the postal-code (CEP) REST API that ObterLocalizacao calls as GET {url}{cep}?format=xml,
for tests and tries. Listens on 127.0.0.1 (port from the command line, 8088 by default) and answers
any path ending in a CEP from a small table, in XML; an unknown CEP gets 404.
Usage: python3 stubs/cep.py [porta]
"""
import re
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

CEPS = {
    '01001000': ('Praça da Sé', 'Sé', 'São Paulo', 'SP', '3550308'),
    '20040020': ('Avenida Rio Branco', 'Centro', 'Rio de Janeiro', 'RJ', '3304557'),
    '88010400': ('Rua Felipe Schmidt', 'Centro', 'Florianópolis', 'SC', '4205407'),
}


class Cep(BaseHTTPRequestHandler):
    def do_GET(self):
        cep = re.sub(r'\D', '', self.path.split('?')[0].rstrip('/').rpartition('/')[2])
        if cep not in CEPS:
            self.send_error(404)
            return
        logradouro, bairro, cidade, estado, ibge = CEPS[cep]
        corpo = (f'<?xml version="1.0" encoding="utf-8"?><result><cep>{cep[:5]}-{cep[5:]}</cep><logradouro>{escape(logradouro)}</logradouro>'
                 f'<bairro>{escape(bairro)}</bairro><cidade>{escape(cidade)}</cidade><estado>{estado}</estado>'
                 f'<cidade_info><codigo_ibge>{ibge}</codigo_ibge></cidade_info></result>').encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'application/xml; charset=utf-8')
        self.send_header('Content-Length', str(len(corpo)))
        self.end_headers()
        self.wfile.write(corpo)

    def log_message(self, formato, *args):
        pass


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 8088), Cep).serve_forever()
