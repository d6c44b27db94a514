#!/usr/bin/env python3
"""Stand-in for the licence activation server, which cannot be had here.

It listens on 127.0.0.1 at the port given as its one argument. GET / answers 200, so the tool's
connection check counts it as connected. POST /activation and POST /deactivation read the JSON
request and always refuse it with a Response whose status is "exception"; a body that is not JSON
gets a 400. No argument, setting, key or date makes it answer success.
"""
import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        self.answer(200, {"status": "up"})

    def do_POST(self):
        request_type = self.path.strip("/")
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            request = json.loads(body)
        except ValueError:
            self.answer(400, refusal("The request body is not JSON."))
            return
        product_key = request.get("productKey") if isinstance(request, dict) else None
        self.answer(200, refusal("The %s request for product key %s was refused by the stand-in licence server."
                                 % (request_type, product_key)))

    def answer(self, code, document):
        data = json.dumps(document).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def refusal(message):
    return {"status": "exception", "object": None, "messages": [message]}


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
