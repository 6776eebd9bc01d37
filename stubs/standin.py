#!/usr/bin/env python3
"""Stand-in for the three servers the program talks to, which can't be had here:
- the update web service (SOAP: GetVersion answers the version this was started with,
  GetHelpFile the HTML of the help file it serves);
- the network probe's health check: GET /Timestamp/checkHealth answers 200;
- the feedback mail server: SMTP that takes mail only after STARTTLS (with the certificate and key
  given) and keeps each message in the mail folder as N.eml (as sent, code page 936) and N.txt
  (subject and body decoded, UTF-8).
Usage: standin.py [--version 1.0.0.0] [--http-port 8085] [--smtp-port 25 (0: none)]
                  [--help-file stubs/help.html] [--mail-dir /tmp/pdfsigner4sj-mail]
                  [--smtp-cert /tmp/pdfsigner4sj-smtp/cert.pem] [--smtp-key /tmp/pdfsigner4sj-smtp/key.pem]
"""
import argparse
import email
import email.header
import os
import socketserver
import ssl
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

here = os.path.dirname(os.path.abspath(__file__))
ap = argparse.ArgumentParser()
ap.add_argument('--version', default='1.0.0.0')
ap.add_argument('--http-port', type=int, default=8085)
ap.add_argument('--smtp-port', type=int, default=25)
ap.add_argument('--help-file', default=os.path.join(here, 'help.html'))
ap.add_argument('--mail-dir', default='/tmp/pdfsigner4sj-mail')
ap.add_argument('--smtp-cert', default='/tmp/pdfsigner4sj-smtp/cert.pem')
ap.add_argument('--smtp-key', default='/tmp/pdfsigner4sj-smtp/key.pem')
args = ap.parse_args()

SOAP = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
        '<soap:Body><{0}Response xmlns="http://tempuri.org/"><{0}Result>{1}</{0}Result></{0}Response></soap:Body></soap:Envelope>')


class Http(BaseHTTPRequestHandler):
    def reply(self, code, body, ctype):
        data = body.encode('utf-8')
        self.send_response(code)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        if self.path.split('?')[0].lower() == '/timestamp/checkhealth':
            self.reply(200, 'OK', 'text/plain')
        else:
            self.reply(404, 'not found', 'text/plain')

    def do_POST(self):
        request = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8', 'replace')
        action = self.headers.get('SOAPAction', '') + request
        if 'GetHelpFile' in action:
            with open(args.help_file, encoding='utf-8') as f:
                result = f.read()
            self.reply(200, SOAP.format('GetHelpFile', escape(result)), 'text/xml; charset=utf-8')
        elif 'GetVersion' in action:
            self.reply(200, SOAP.format('GetVersion', escape(args.version)), 'text/xml; charset=utf-8')
        else:
            self.reply(500, 'unknown SOAP action', 'text/plain')

    def log_message(self, *a):
        pass


class Smtp(socketserver.StreamRequestHandler):
    def send(self, line):
        self.wfile.write((line + '\r\n').encode('ascii'))

    def handle(self):
        self.send('220 localhost stand-in SMTP')
        tls = False
        while True:
            line = self.rfile.readline()
            if not line:
                return
            cmd = line.decode('ascii', 'replace').strip().upper()
            if cmd.startswith('EHLO'):
                self.send('250-localhost')
                self.send('250-AUTH PLAIN' if tls else '250-STARTTLS')
                self.send('250 8BITMIME')
            elif cmd.startswith('STARTTLS') and not tls:
                self.send('220 ready to start TLS')
                self.request = tls_context.wrap_socket(self.request, server_side=True)
                self.rfile, self.wfile = self.request.makefile('rb'), self.request.makefile('wb', 0)
                tls = True
            elif not tls and (cmd.startswith('AUTH') or cmd.startswith('MAIL')):
                self.send('530 must issue a STARTTLS command first')
            elif cmd.startswith('AUTH'):  # sign-in is not rebuilt: any account is taken
                self.send('235 authenticated')
            elif cmd.startswith('DATA'):
                self.send('354 end with <CRLF>.<CRLF>')
                data = b''
                while True:
                    line = self.rfile.readline()
                    if not line or line in (b'.\r\n', b'.\n'):
                        break
                    data += line[1:] if line.startswith(b'..') else line
                self.keep(data)
                self.send('250 OK')
            elif cmd.startswith('QUIT'):
                self.send('221 bye')
                return
            else:  # HELO, MAIL, RCPT, RSET, NOOP
                self.send('250 OK')

    def keep(self, data):
        os.makedirs(args.mail_dir, exist_ok=True)
        n = len([f for f in os.listdir(args.mail_dir) if f.endswith('.eml')]) + 1
        with open(os.path.join(args.mail_dir, '%d.eml' % n), 'wb') as f:
            f.write(data)
        msg = email.message_from_bytes(data)
        subject = str(email.header.make_header(email.header.decode_header(msg.get('Subject', ''))))
        part = next(p for p in msg.walk() if not p.is_multipart())
        body = part.get_payload(decode=True).decode(part.get_content_charset() or 'gb2312')
        with open(os.path.join(args.mail_dir, '%d.txt' % n), 'w', encoding='utf-8') as f:
            f.write('Subject: ' + subject + '\n\n' + body)


class SmtpServer(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if args.smtp_port:
    tls_context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    # Mono's SmtpClient offers TLS 1.0 only (SslProtocols.Default).
    tls_context.minimum_version = ssl.TLSVersion.TLSv1
    tls_context.set_ciphers('DEFAULT:@SECLEVEL=0')
    tls_context.load_cert_chain(args.smtp_cert, args.smtp_key)
    smtp = SmtpServer(('127.0.0.1', args.smtp_port), Smtp)
    threading.Thread(target=smtp.serve_forever, daemon=True).start()
ThreadingHTTPServer.allow_reuse_address = True
ThreadingHTTPServer(('127.0.0.1', args.http_port), Http).serve_forever()
