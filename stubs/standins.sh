#!/usr/bin/env bash
# Starts the stand-ins that are not running yet: a test USB key (make-test-key.sh, once), the
# mail server's TLS certificate for localhost (once, trusted in Mono's user store), the
# certificate assistant (UNICLIENT) and the update / probe / mail servers (standin.py, which takes
# the arguments given here, e.g. --version 2.0.0.0). Waits until each one answers.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
[ -f "${USBKEY:-$HOME/usbkey}/key.pfx" ] || "$here/make-test-key.sh" >/dev/null
smtp=/tmp/pdfsigner4sj-smtp
[ -f "$smtp/cert.pem" ] || { mkdir -p "$smtp" && openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
  -addext subjectAltName=DNS:localhost -keyout "$smtp/key.pem" -out "$smtp/cert.pem" 2>/dev/null && cert-sync --user "$smtp/cert.pem" >/dev/null; }
pgrep -r R,S,D -x UNICLIENT >/dev/null || nohup "$here/UNICLIENT" >/dev/null 2>&1 &
pgrep -f "$here/standin.py" >/dev/null || nohup python3 "$here/standin.py" "$@" >/dev/null 2>&1 &
for i in $(seq 100); do
  pgrep -r R,S,D -x UNICLIENT >/dev/null && (echo > /dev/tcp/127.0.0.1/8085) 2>/dev/null && exit 0
  sleep 0.2
done
echo "standins.sh: the stand-ins did not start" >&2
exit 1
