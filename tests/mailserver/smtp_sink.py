# A small SMTP server for the mail tests: every mail it takes is delivered into the Maildir inbox of
# each local recipient that has a home under the given folder (the Dovecot users).
import os, smtpd, asyncore, sys, time, uuid, warnings
warnings.filterwarnings("ignore")
host, port, homes = sys.argv[1], int(sys.argv[2]), sys.argv[3]

class Sink(smtpd.SMTPServer):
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
