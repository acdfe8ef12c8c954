#!/usr/bin/env python3
"""Stand-in for the mail server the studio sends translations through: a small SMTP server on
127.0.0.1 that writes each message it receives, attachments included, to a file <n>.eml in a
folder.

Usage: smtp_server.py [folder [port]]   (defaults: /tmp/cdi-mail and 25)
"""
import os
import socketserver
import sys
import time

FOLDER = sys.argv[1] if len(sys.argv) > 1 else "/tmp/cdi-mail"
PORT = int(sys.argv[2]) if len(sys.argv) > 2 else 25


class Session(socketserver.StreamRequestHandler):
    def reply(self, line):
        self.wfile.write((line + "\r\n").encode("ascii"))

    def handle(self):
        self.reply("220 localhost SMTP stand-in")
        sender, recipients = "", []
        while True:
            line = self.rfile.readline()
            if not line:
                return
            command = line.decode("ascii", "replace").strip()
            verb = command[:4].upper()
            if verb in ("HELO", "EHLO"):
                self.reply("250 localhost")
            elif verb == "MAIL":
                sender, recipients = command[10:].strip(), []
                self.reply("250 OK")
            elif verb == "RCPT":
                recipients.append(command[8:].strip())
                self.reply("250 OK")
            elif verb == "DATA":
                self.reply("354 End data with <CR><LF>.<CR><LF>")
                self.save(sender, recipients, self.read_data())
                self.reply("250 OK")
            elif verb in ("RSET", "NOOP"):
                self.reply("250 OK")
            elif verb == "QUIT":
                self.reply("221 Bye")
                return
            else:
                self.reply("502 Command not implemented")

    def read_data(self):
        lines = []
        while True:
            line = self.rfile.readline()
            if not line or line.rstrip(b"\r\n") == b".":
                return b"".join(lines)
            lines.append(line[1:] if line.startswith(b"..") else line)

    def save(self, sender, recipients, data):
        name = os.path.join(FOLDER, "%d.eml" % time.time_ns())
        envelope = "X-Envelope-From: %s\r\nX-Envelope-To: %s\r\n" % (sender, ", ".join(recipients))
        with open(name + ".part", "wb") as mail:
            mail.write(envelope.encode("ascii") + data)
        os.rename(name + ".part", name)


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == "__main__":
    os.makedirs(FOLDER, exist_ok=True)
    Server(("127.0.0.1", PORT), Session).serve_forever()
