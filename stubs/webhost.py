#!/usr/bin/env python3
# Stand-in for the web host the game fetches (http://google.com): a tiny server on 127.0.0.1 that answers 200
# to any GET. The game reaches it through the http_proxy setting. Usage: python3 stubs/webhost.py [port]
import http.server, sys

class Ok(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        self.send_response(200)
        self.send_header("Content-Length", "2")
        self.end_headers()
        self.wfile.write(b"ok")

    def log_message(self, *args):
        pass

server = http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8080), Ok)
print(server.server_port, flush=True)
server.serve_forever()
