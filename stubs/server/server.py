#!/usr/bin/env python3
"""Stand-in for the vendor's server, on 127.0.0.1 only.

Licence and usage requests (POST) are always refused with 403 and logged; files under
files/ (the update and the playlist) are served for download (GET). Any other page
gets a short HTML answer so that the web links have somewhere to land.
Usage: server.py [port]   (default 8765; log file in $SERVER_LOG or server.log here)
"""
import http.server
import os
import sys
import urllib.parse

HERE = os.path.dirname(os.path.abspath(__file__))
FILES = os.path.join(HERE, "files")
LOG = os.environ.get("SERVER_LOG", os.path.join(HERE, "server.log"))


class Handler(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        length = int(self.headers.get("Content-Length", 0))
        fields = urllib.parse.parse_qs(self.rfile.read(length).decode("utf-8", "replace"), keep_blank_values=True)
        with open(LOG, "a") as log:
            log.write("refused %s %s\n" % (self.path, sorted(fields)))
        self.send_response(403)
        self.end_headers()

    def do_GET(self):
        path = os.path.normpath(urllib.parse.urlparse(self.path).path).lstrip("/")
        target = os.path.join(FILES, path)
        if path.startswith("download/") and os.path.isfile(target):
            with open(target, "rb") as f:
                data = f.read()
            self.send_response(200)
            self.send_header("Content-Type", "application/octet-stream")
        elif path.startswith("download/"):
            data = b"not found"
            self.send_response(404)
        else:
            data = ("<html><body>%s</body></html>" % path).encode()
            self.send_response(200)
            self.send_header("Content-Type", "text/html")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
