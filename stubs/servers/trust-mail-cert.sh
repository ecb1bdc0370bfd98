#!/usr/bin/env bash
# Run once per machine, as root, before the mail stand-in (MailServer.cs) starts: makes its TLS certificate for the name
# "localhost" (and 127.0.0.1) with openssl, if it is not there yet, and makes the machine trust it: the system CA store
# (update-ca-certificates) and Mono's store (cert-sync), which Mono's SmtpClient checks a server against.
#   certificate and key, for MailServer: /usr/local/share/nordeno-standins/mail.pfx (password "nordeno")
#   trusted copy:                        /usr/local/share/ca-certificates/nordeno-mail-standin.crt
set -euo pipefail
dir=/usr/local/share/nordeno-standins
mkdir -p "$dir"
if [ ! -f "$dir/mail.pfx" ]; then
  openssl req -x509 -newkey rsa:2048 -sha256 -nodes -days 3650 -subj "/CN=localhost/O=Nordeno mail stand-in" \
    -addext "subjectAltName=DNS:localhost,IP:127.0.0.1" -keyout "$dir/mail.key" -out "$dir/mail.crt" 2>/dev/null
  openssl pkcs12 -export -inkey "$dir/mail.key" -in "$dir/mail.crt" -out "$dir/mail.pfx" -passout pass:nordeno \
    -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1
  chmod 600 "$dir/mail.key" "$dir/mail.pfx"
fi
cp "$dir/mail.crt" /usr/local/share/ca-certificates/nordeno-mail-standin.crt
update-ca-certificates > /dev/null 2>&1
cert-sync --quiet /etc/ssl/certs/ca-certificates.crt
