#!/usr/bin/env python3
"""Stand-in for the product's update server, reached as an HTTP proxy on 127.0.0.1.

Usage: feedserver.py FOLDER [PORT]. Answers GET of any URL whose path ends in
/update/DVSUpdate.xml with FOLDER/DVSUpdate.xml, and 404 otherwise. Prints the port it listens
on (PORT 0 or none: a free one), then serves until it is stopped.
"""
import http.server
import os
import sys
import urllib.parse

folder = sys.argv[1]
port = int(sys.argv[2]) if len(sys.argv) > 2 else 0


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        path = urllib.parse.urlsplit(self.path).path
        feed = os.path.join(folder, "DVSUpdate.xml")
        if not path.endswith("/update/DVSUpdate.xml") or not os.path.isfile(feed):
            self.send_error(404)
            return
        with open(feed, "rb") as f:
            body = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


server = http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler)
print(server.server_address[1], flush=True)
server.serve_forever()
