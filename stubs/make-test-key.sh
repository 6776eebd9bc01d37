#!/usr/bin/env bash
# Makes a test USB key for the key stand-in (stubs/SafeEngine): a folder with a self-signed
# certificate that carries the sign-code extension, its private key, and the placeholder stamp.
# Usage: make-test-key.sh [SIGN_CODE (1011)] [FOLDER ($USBKEY, else ~/usbkey)]
set -euo pipefail
code=${1:-1011}
dir=${2:-${USBKEY:-$HOME/usbkey}}
mkdir -p "$dir"
cat > "$dir/cert.cnf" <<CNF
[req]
distinguished_name = dn
prompt = no
x509_extensions = v3
[dn]
CN = Test Stamp $code
O = PdfSigner4SJ Test
[v3]
basicConstraints = CA:FALSE
keyUsage = digitalSignature, nonRepudiation
1.2.156.112570.13.101 = ASN1:PRINTABLESTRING:$code
CNF
openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -config "$dir/cert.cnf" \
  -keyout "$dir/key.pem" -out "$dir/cert.pem" 2>/dev/null
openssl pkcs12 -export -legacy -in "$dir/cert.pem" -inkey "$dir/key.pem" \
  -out "$dir/key.pfx" -passout pass:usbkey
openssl x509 -in "$dir/cert.pem" -outform DER -out "$dir/cert.cer"
cp "$(dirname "$0")/stamp.png" "$dir/stamp.png"
echo "$dir"
