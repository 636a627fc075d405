#!/usr/bin/env python3
"""Stands in for the distribution server of the application's installer.

Serves the stand-in installer (the VMMAP_Setup project beside this file, built with the solution)
at every path over plain HTTP on 127.0.0.1, with its file name in a Content-Disposition header.
Usage: python3 stubs/update/server.py <port>
"""
import http.server
import os
import sys

NAME = "VMMAP_Setup.exe"
BODY = open(os.path.join(os.path.dirname(__file__), "bin", "Debug", "net48", NAME), "rb").read()


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        self.send_response(200)
        self.send_header("Content-Type", "application/octet-stream")
        self.send_header("Content-Disposition", 'attachment; filename="%s"' % NAME)
        self.send_header("Content-Length", str(len(BODY)))
        self.end_headers()
        self.wfile.write(BODY)


http.server.HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
