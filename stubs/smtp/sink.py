#!/usr/bin/python3
# Stand-in for the SMTP server that RenreLin.Service.NotificationService sends the queued
# notifications to through MailKit (Connect without TLS, Authenticate with XOAUTH2 or not at all,
# Send, Disconnect). Uses Debian's python3-aiosmtpd; saves each received message, as sent, to
# DIR/<n>.eml. XOAUTH2 takes a bearer JWT that is unexpired (its issuer, the Graph stand-in's token
# endpoint, signs with a key of its own, so the signature is not checked here).
#
#   /usr/bin/python3 stubs/smtp/sink.py --port 2525 --dir /tmp/mail
import argparse
import asyncio
import base64
import json
import os
import time

from aiosmtpd.smtp import SMTP, AuthResult


class Sink:
    """Writes every message received to its own .eml file in a folder."""

    def __init__(self, folder):
        self.folder = folder

    async def handle_DATA(self, server, session, envelope):
        name = os.path.join(self.folder, "%d-%d.eml" % (time.time_ns(), os.getpid()))
        with open(name, "wb") as f:
            f.write(envelope.original_content or envelope.content)
        print("received", name, "from", envelope.mail_from, "to", envelope.rcpt_tos, flush=True)
        return "250 Message accepted for delivery"

    async def auth_XOAUTH2(self, server, args):
        # Client response: base64("user=<address>\x01auth=Bearer <token>\x01\x01").
        response = base64.b64decode(args[1]) if len(args) > 1 else await server.challenge_auth("")
        try:
            fields = dict(f.split("=", 1) for f in response.decode().split("\x01") if f)
            payload = fields["auth"].split(" ", 1)[1].split(".")[1]
            claims = json.loads(base64.urlsafe_b64decode(payload + "=" * (-len(payload) % 4)))
            if fields["user"] and claims["exp"] > time.time():
                print("XOAUTH2 login", fields["user"], "app", claims.get("appid"), flush=True)
                return AuthResult(success=True, auth_data=fields["user"])
        except (ValueError, KeyError, IndexError, AttributeError):
            pass
        return AuthResult(success=False, handled=False, message="535 5.7.3 Authentication unsuccessful")


class Server(SMTP):
    """aiosmtpd's SMTP with room for an XOAUTH2 line (RFC 4954 allows AUTH lines of 12288 octets)."""
    line_length_limit = 12288

    def __init__(self, handler):
        super().__init__(handler, enable_SMTPUTF8=True, auth_require_tls=False,
                         auth_exclude_mechanism=["LOGIN", "PLAIN"])
        self.command_size_limits["AUTH"] = 12288


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=2525)
    parser.add_argument("--dir", required=True)
    args = parser.parse_args()
    os.makedirs(args.dir, exist_ok=True)
    loop = asyncio.new_event_loop()
    asyncio.set_event_loop(loop)
    handler = Sink(args.dir)
    server = loop.run_until_complete(
        loop.create_server(lambda: Server(handler), "127.0.0.1", args.port))
    print("SMTP sink on 127.0.0.1:%d saving to %s" % (args.port, args.dir), flush=True)
    try:
        loop.run_forever()
    finally:
        server.close()


if __name__ == "__main__":
    main()
