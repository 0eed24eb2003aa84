#!/usr/bin/env python3
# Stand-in for the center's HTTP server, which can't be had here: listens on 127.0.0.1 at the
# port given as its argument and answers each POST with what it received, one line each:
# the path, the ENC header and the form body, URL-decoded as UTF-8.
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import unquote_plus


class Center(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('ascii')
        reply = '\n'.join([self.path, str(self.headers.get('ENC')), unquote_plus(body)]).encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)


HTTPServer(('127.0.0.1', int(sys.argv[1])), Center).serve_forever()
