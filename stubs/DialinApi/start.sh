#!/usr/bin/env bash
# Starts the stand-in for the dial-in web service (Program.cs) at https://api.dialin-service.example
# on this machine: a throwaway CA and server certificate, the CA trusted for Mono, the name in
# /etc/hosts, and the server on 127.0.0.1:443 (needs root). Its PID goes to server.pid.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
name=api.dialin-service.example
certs=$(mktemp -d)
# Each CA gets a name of its own: Mono would take an earlier CA of the same name as the issuer.

openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj "/CN=PriveDex test CA $(date +%s%N)" \
    -keyout "$certs/ca.key" -out "$certs/ca.crt" 2>/dev/null
openssl req -newkey rsa:2048 -nodes -subj "/CN=$name" \
    -keyout "$certs/server.key" -out "$certs/server.csr" 2>/dev/null
openssl x509 -req -in "$certs/server.csr" -CA "$certs/ca.crt" -CAkey "$certs/ca.key" -CAcreateserial \
    -days 2 -extfile <(printf "subjectAltName=DNS:%s" "$name") -out "$certs/server.crt" 2>/dev/null
cert-sync --user "$certs/ca.crt" >/dev/null

grep -q "^127.0.0.1 $name\$" /etc/hosts || echo "127.0.0.1 $name" >> /etc/hosts

dotnet build "$here/DialinApi.csproj" -c Release -o "$here/bin/out" >/dev/null
Kestrel__Certificates__Default__Path="$certs/server.crt" \
Kestrel__Certificates__Default__KeyPath="$certs/server.key" \
    nohup dotnet "$here/bin/out/DialinApi.dll" --urls https://127.0.0.1:443 > "$here/server.log" 2>&1 &
echo $! > "$here/server.pid"

for _ in $(seq 60); do
    curl -s --cacert "$certs/ca.crt" "https://$name/text/NL/national" >/dev/null && exit 0
    sleep 1
done
echo "the dial-in stand-in did not answer; see $here/server.log" >&2
exit 1
