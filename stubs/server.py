#!/usr/bin/env python3
"""Stand-in for the setup program's server, on 127.0.0.1.
GET /setups: the setups description (a JSON file); GET /files/<name>: a setup file from the files folder;
POST /report: appends the product report it receives as one line to the reports file; GET /thanks: the thank-you page."""
import argparse, http.server, os

here = os.path.dirname(os.path.abspath(__file__))
parser = argparse.ArgumentParser()
parser.add_argument("--port", type=int, default=8765)
parser.add_argument("--setups", default=os.path.join(here, "setups.json"))
parser.add_argument("--files", default=os.path.join(here, "files"))
parser.add_argument("--reports", default=os.path.join(here, "files", "reports.txt"))
args = parser.parse_args()


class Handler(http.server.BaseHTTPRequestHandler):
    def reply(self, body, code=200):
        self.send_response(code)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        if self.path == "/thanks":
            return self.reply(b"<html><body>Thank you</body></html>")
        path = args.setups if self.path == "/setups" else None
        if self.path.startswith("/files/"):
            path = os.path.join(args.files, os.path.basename(self.path))
        if path is None or not os.path.isfile(path):
            return self.reply(b"not found", 404)
        with open(path, "rb") as f:
            self.reply(f.read())

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        if self.path != "/report":
            return self.reply(b"not found", 404)
        with open(args.reports, "ab") as f:
            f.write(body + b"\n")
        self.reply(b"ok")


http.server.ThreadingHTTPServer(("127.0.0.1", args.port), Handler).serve_forever()
