# Stand-in for the what-is-my-IP web service that CIpHelper.GetMyExternalIp asks: answers every
# GET on 127.0.0.1 port 80 with the caller's address, taken from the connection, as plain text.
from http.server import BaseHTTPRequestHandler, HTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        body = self.client_address[0].encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


HTTPServer(("127.0.0.1", 80), Handler).serve_forever()
