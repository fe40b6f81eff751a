#!/usr/bin/env python3
# Stand-in for the launcher's update file server, which this machine lacks.
# Serves FOLDER as branches on 127.0.0.1:PORT: GET /<branch>/hashes answers each file's
# relative path (backslashes) on one line and the uppercase hex SHA-256 of its bytes on the next;
# GET /<branch>/<path> answers the file; anything else is 404.
# Usage: update_server.py PORT FOLDER
import hashlib, http.server, os, sys, urllib.parse

root = os.path.realpath(sys.argv[2])


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        branch, _, rest = urllib.parse.unquote(self.path).lstrip('/').partition('/')
        folder = os.path.realpath(os.path.join(root, branch))
        path = os.path.realpath(os.path.join(folder, rest.replace('\\', '/')))
        if os.path.dirname(folder) != root or not os.path.isdir(folder):
            body = None
        elif rest == 'hashes':
            body = b''
            for dirpath, _, names in sorted(os.walk(folder)):
                for name in sorted(names):
                    full = os.path.join(dirpath, name)
                    with open(full, 'rb') as f:
                        digest = hashlib.sha256(f.read()).hexdigest().upper()
                    body += (os.path.relpath(full, folder).replace('/', '\\') + '\n' + digest + '\n').encode()
        elif path.startswith(folder + os.sep) and os.path.isfile(path):
            with open(path, 'rb') as f:
                body = f.read()
        else:
            body = None
        if body is None:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)


http.server.ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
