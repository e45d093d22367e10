# Stand-in for the mail server used by this project (./run starts it): Debian's aiosmtpd (python3-aiosmtpd) with its
# Mailbox handler on 127.0.0.1:25, each mail a file in the Maildir given (./run: .run/mail, the files in .run/mail/new).
# It is what `python3 -m aiosmtpd -c aiosmtpd.handlers.Mailbox` runs, and also takes AUTH LOGIN after HELO without TLS, with the
# "Username:" and "Password:" prompts that the program's own client waits for (Framework.Com.SMTP.Mailer logs in with
# web.config's SMTPUser and SMTPPass); as a sink it lets every account in. Like common mail servers it takes a line
# ended by a bare LF as one ended by CR LF (that client writes its commands, the final "." too, with Mono's WriteLine,
# which ends them with LF on Linux).
#   /usr/bin/python3 stubs/MailSink/sink.py MAILDIR [HOST:PORT (default 127.0.0.1:25)]
import asyncio
import re
import sys

from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import SMTP, AuthResult, syntax


class Server(SMTP):
    AuthLoginUsernameChallenge = "Username:"
    AuthLoginPasswordChallenge = "Password:"
    last = b""

    def data_received(self, data):
        lines = re.sub(rb"(?<!\r)\n", b"\r\n", data)
        if data[:1] == b"\n" and self.last == b"\r":
            lines = lines[1:]
        self.last = data[-1:]
        super().data_received(lines)

    async def smtp_HELO(self, hostname):
        await super().smtp_HELO(hostname)
        self.session.extended_smtp = True      # the program's client says HELO, then AUTH LOGIN

    @syntax("AUTH <mechanism>")
    async def smtp_AUTH(self, arg):
        mechanism, _, rest = (arg or "").partition(" ")
        await super().smtp_AUTH((mechanism.upper() + " " + rest).strip())   # it writes "auth login"


host, port = (sys.argv[2] if len(sys.argv) > 2 else "127.0.0.1:25").split(":")
handler = Mailbox(sys.argv[1])
loop = asyncio.new_event_loop()
loop.run_until_complete(loop.create_server(
    lambda: Server(handler, hostname="localhost", auth_require_tls=False,
                   authenticator=lambda *args: AuthResult(success=True), loop=loop),
    host, int(port)))
loop.run_forever()
