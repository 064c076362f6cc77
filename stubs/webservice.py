#!/usr/bin/env python3
"""Stand-in for the launcher's web service (ApiUrl and ArgoxSettingsUrl), a server not rebuilt here.

Listens on 127.0.0.1:<port>:
  POST .../account/login                form grant_type=password, username, password:
                                        200 {"access_token": ...} for the accepted user, else 400
  POST .../v2/labels/printers/switch    with "Authorization: Bearer <that token>": a bare true,
                                        else 401
  GET  <any other path>?userName=<name> the settings file it was given
Every request line is appended to --log when given.
"""
import argparse, json, secrets
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

p = argparse.ArgumentParser()
p.add_argument("--port", type=int, required=True)
p.add_argument("--user", required=True)
p.add_argument("--password", required=True)
p.add_argument("--settings", required=True)
p.add_argument("--log")
a = p.parse_args()
tokens = set()


class Handler(BaseHTTPRequestHandler):
    def reply(self, status, body, kind="application/json"):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_request(self, code="-", size="-"):
        if a.log:
            with open(a.log, "a") as f:
                f.write(f"{self.command} {self.path} {code}\n")

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode()
        path = urlparse(self.path).path
        if path.endswith("/account/login"):
            form = {k: v[0] for k, v in parse_qs(body, keep_blank_values=True).items()}
            if form.get("grant_type") == "password" and form.get("username") == a.user and form.get("password") == a.password:
                token = secrets.token_hex(16)
                tokens.add(token)
                return self.reply(200, json.dumps({"access_token": token, "token_type": "bearer"}).encode())
            return self.reply(400, b'{"error":"invalid_grant"}')
        if path.endswith("/v2/labels/printers/switch"):
            auth = self.headers.get("Authorization", "")
            if auth.startswith("Bearer ") and auth[7:] in tokens:
                return self.reply(200, b"true")
            return self.reply(401, b"")
        self.reply(404, b"")

    def do_GET(self):
        if "userName" not in parse_qs(urlparse(self.path).query):
            return self.reply(404, b"")
        with open(a.settings, "rb") as f:
            self.reply(200, f.read(), "application/xml")


ThreadingHTTPServer(("127.0.0.1", a.port), Handler).serve_forever()
