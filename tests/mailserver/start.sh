#!/usr/bin/env bash
# Starts the local mail servers that the mail tests use, on 127.0.0.1:
# Dovecot for IMAP (10143) and POP3 (10110), and an SMTP server (10025) that delivers into the same mailboxes.
# One user: test@localhost, password "secret". Stop with: bash start.sh stop
set -eu
dir=${AEP_MAIL_DIR:-/tmp/aep-mail}
here=$(cd "$(dirname "$0")" && pwd)
for pidfile in "$dir/run/master.pid" "$dir/smtp.pid"; do
  [ -f "$pidfile" ] || continue
  pid=$(cat "$pidfile"); kill "$pid" 2>/dev/null || true
  for _ in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
done
[ "${1:-}" = stop ] && exit 0
rm -rf "$dir"; mkdir -p "$dir/run" "$dir/home"
echo 'test@localhost:{PLAIN}secret' > "$dir/users"
cat > "$dir/dovecot.conf" <<CONF
protocols = imap pop3
listen = 127.0.0.1
base_dir = $dir/run
log_path = $dir/dovecot.log
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
first_valid_uid = 1
mail_location = maildir:~/Maildir
passdb {
  driver = passwd-file
  args = scheme=PLAIN username_format=%u $dir/users
}
userdb {
  driver = static
  args = uid=mail gid=mail home=$dir/home/%u
}
namespace inbox {
  inbox = yes
  separator = /
}
service imap-login {
  inet_listener imap {
    port = 10143
  }
  inet_listener imaps {
    port = 0
  }
}
service pop3-login {
  inet_listener pop3 {
    port = 10110
  }
  inet_listener pop3s {
    port = 0
  }
}
CONF
chown -R mail:mail "$dir/home"
dovecot -c "$dir/dovecot.conf"
nohup python3 "$here/smtp_sink.py" 127.0.0.1 10025 "$dir/home" >"$dir/smtp.log" 2>&1 &
echo $! > "$dir/smtp.pid"
sleep 1
