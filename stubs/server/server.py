#!/usr/bin/env python3
"""Stand-in for the feedback/update server of RalviVan, on this machine only.

HTTPS on 127.0.0.1 with a self-signed certificate for localhost, made at start in the state
folder and added to Mono's trusted certificates of this user (cert-sync --user).

  POST /gateway/api   version check: the head's accessToken must be MD5 of sourceType, sourceId,
                      msgType, msgId and the secret (as the client's MakeMD5Code makes it);
                      answers code 200 with the installer's version, notes, MD5, URL and size,
                      or code 401 on a bad token.
  GET  /download/new.exe  the installer.
  POST /log/upload    multipart form upload of a log line or crash report: the token is
                      checked the same way; each upload is stored under uploads/N/ (fields.json
                      and the file, if any); answers code 200, or 401 on a bad token.
"""
import argparse
import email.parser
import email.policy
import hashlib
import json
import os
import ssl
import subprocess
import threading
import uuid
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

SECRET = "FORMAL_SECRET_PLACEHOLDER"


def token(source_type, source_id, msg_type, msg_id, secret):
    return hashlib.md5(("%s%s%s%s%s" % (source_type, source_id, msg_type, msg_id, secret)).encode("utf-8")).hexdigest()


class Handler(BaseHTTPRequestHandler):
    def answer(self, status, body, content_type="application/json"):
        data = body if isinstance(body, bytes) else json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def body(self):
        return self.rfile.read(int(self.headers.get("Content-Length", "0")))

    def log_message(self, fmt, *args):
        pass

    def valid(self, fields):
        expected = token(fields.get("sourceType", ""), fields.get("sourceId", ""), fields.get("msgType", ""),
                         fields.get("msgId", ""), self.server.secret)
        return fields.get("accessToken", "") == expected

    def do_GET(self):
        if self.path == "/download/new.exe" and os.path.isfile(self.server.installer):
            with open(self.server.installer, "rb") as f:
                self.answer(200, f.read(), "application/octet-stream")
        else:
            self.answer(404, {"code": 404, "msg": "not found"})

    def do_POST(self):
        if self.path == "/gateway/api":
            self.version_check()
        elif self.path == "/log/upload":
            self.upload()
        else:
            self.answer(404, {"code": 404, "msg": "not found"})

    def version_check(self):
        try:
            head = json.loads(self.body().decode("utf-8"))["head"]
        except (ValueError, KeyError):
            return self.answer(200, {"code": 400, "msg": "bad request"})
        if not self.valid({k: str(v) for k, v in head.items()}):
            return self.answer(200, {"code": 401, "msg": "token error"})
        with open(self.server.installer, "rb") as f:
            data = f.read()
        host, port = self.server.server_address[:2]
        self.answer(200, {"code": 200, "msg": "ok", "data": {
            "versionCode": self.server.version,
            "versionDesc": self.server.desc,
            "firmwareMd5": hashlib.md5(data).hexdigest(),
            "firmwareUrl": "https://localhost:%d/download/new.exe" % port,
            "firmwareSize": len(data)}})

    def upload(self):
        head = "Content-Type: %s\r\n\r\n" % self.headers.get("Content-Type", "")
        message = email.parser.BytesParser(policy=email.policy.HTTP).parsebytes(head.encode("utf-8") + self.body())
        fields, files = {}, {}
        for part in message.iter_parts() if message.is_multipart() else []:
            name = part.get_param("name", header="content-disposition")
            if part.get_filename() is not None:
                files[os.path.basename(part.get_filename()) or name] = part.get_payload(decode=True)
            else:
                fields[name] = part.get_payload(decode=True).decode("utf-8")
        valid = self.valid(fields)
        with self.server.lock:
            self.server.count += 1
            folder = os.path.join(self.server.state, "uploads", "%05d" % self.server.count)
        os.makedirs(folder)
        for name, data in files.items():
            with open(os.path.join(folder, name), "wb") as f:
                f.write(data)
        with open(os.path.join(folder, "fields.json.part"), "w", encoding="utf-8") as f:
            json.dump({"valid": valid, "fields": fields, "files": sorted(files)}, f, ensure_ascii=False, indent=1)
        os.replace(os.path.join(folder, "fields.json.part"), os.path.join(folder, "fields.json"))
        self.answer(200, {"code": 200, "msg": "ok"} if valid else {"code": 401, "msg": "token error"})


def certificate(state):
    """The state folder's certificate, made once. Its subject is its own (cert-sync --user,
    replacing a certificate of the same subject, ends up with neither)."""
    cert, key = os.path.join(state, "cert.pem"), os.path.join(state, "key.pem")
    if not os.path.isfile(cert):
        subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-keyout", key, "-out", cert,
                        "-days", "3650", "-subj", "/CN=localhost/OU=RalviVan stand-in %s" % uuid.uuid4().hex,
                        "-addext", "subjectAltName=DNS:localhost,IP:127.0.0.1"], check=True, capture_output=True)
    subprocess.run(["cert-sync", "--quiet", "--user", cert], check=True, capture_output=True)
    return cert, key


def main():
    parser = argparse.ArgumentParser(description=__doc__, formatter_class=argparse.RawDescriptionHelpFormatter)
    parser.add_argument("--port", type=int, default=8443)
    parser.add_argument("--state", required=True, help="folder of the certificate and the uploads")
    parser.add_argument("--installer", required=True, help="the file served as new.exe")
    parser.add_argument("--version", default="1.1.0", help="versionCode of the installer")
    parser.add_argument("--desc", default="修复已知问题\\n提升稳定性-Fixed known problems\\nMore stable",
                        help="versionDesc: the Chinese notes, '-', the English notes; lines end with a backslash and n")
    parser.add_argument("--secret", default=SECRET)
    args = parser.parse_args()
    os.makedirs(os.path.join(args.state, "uploads"), exist_ok=True)
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.state, server.installer, server.version, server.desc, server.secret = \
        args.state, args.installer, args.version, args.desc, args.secret
    server.count = len(os.listdir(os.path.join(args.state, "uploads")))
    server.lock = threading.Lock()
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(*certificate(args.state))
    server.socket = context.wrap_socket(server.socket, server_side=True)
    print("serving https://localhost:%d" % args.port, flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
