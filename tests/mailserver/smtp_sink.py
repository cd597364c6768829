# A small SMTP server for the mail tests: every mail it takes is delivered into the Maildir inbox of
# each local recipient that has a home under the given folder (the Dovecot users).
import os, smtpd, asyncore, sys, time, uuid, warnings, base64
warnings.filterwarnings("ignore")
host, port, homes = sys.argv[1], int(sys.argv[2]), sys.argv[3]

USER, PASSWORD = "test@localhost", "secret"

# Accepts AUTH PLAIN and LOGIN for the test user (an account whose outgoing server needs the login);
# mails without a login are taken as before.
class Channel(smtpd.SMTPChannel):
    answers = None  # the client's answers while AUTH waits for more

    def push(self, msg):
        if msg == '250 HELP':  # the last line of the EHLO answer: the AUTH offer goes before it
            super().push('250-AUTH PLAIN LOGIN')
        super().push(msg)

    def smtp_AUTH(self, arg):
        mechanism, _, initial = (arg or '').partition(' ')
        self.mechanism = mechanism.upper()
        if self.mechanism not in ('PLAIN', 'LOGIN'):
            self.push('504 Unrecognized authentication type')
            return
        self.answers = [initial] if initial else []
        self.ask()

    def ask(self):
        plain = self.mechanism == 'PLAIN'
        if len(self.answers) < (1 if plain else 2):
            self.push('334 ' + ('' if plain else 'UGFzc3dvcmQ6' if self.answers else 'VXNlcm5hbWU6'))
            return
        answers, self.answers = self.answers, None
        try:
            decoded = [base64.b64decode(a).decode() for a in answers]
            login = tuple(decoded[0].split('\0')[1:] if plain else decoded)
        except ValueError:
            login = None
        self.push('235 Authentication successful' if login == (USER, PASSWORD) else '535 Authentication failed')

    def found_terminator(self):
        if self.answers is None:
            return super().found_terminator()
        line = self._emptystring.join(self.received_lines).decode()
        self.received_lines = []
        if line == '*':
            self.answers = None
            self.push('501 Authentication cancelled')
            return
        self.answers.append(line)
        self.ask()

class Sink(smtpd.SMTPServer):
    channel_class = Channel

    def process_message(self, peer, mailfrom, rcpttos, data, **kwargs):
        for rcpt in rcpttos:
            new = os.path.join(homes, rcpt.lower(), "Maildir", "new")
            os.makedirs(new, exist_ok=True)
            path = os.path.join(new, "%d.%s.sink" % (time.time(), uuid.uuid4().hex))
            with open(path, "wb") as f:
                f.write(data if isinstance(data, bytes) else data.encode())
            os.system("chown -R mail:mail '%s'" % os.path.join(homes, rcpt.lower()))

Sink((host, port), None, decode_data=False)
asyncore.loop()
