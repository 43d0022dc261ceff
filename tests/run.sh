#!/usr/bin/env bash
# The README's test command: makes the stand-ins' certificate and has Mono trust it (a process sees
# only the trust it had at start), then runs the tests under Xvfb. The tests start the stand-ins.
set -euo pipefail
cd "$(dirname "$0")/.."
cert=${TMPDIR:-/tmp}/renrelin-stand-in-cert
if [ ! -f "$cert/cert.pem" ]; then
  mkdir -p "$cert"
  openssl req -x509 -newkey rsa:2048 -nodes -keyout "$cert/key.pem" -out "$cert/cert.pem" -days 30 -subj "/CN=127.0.0.1" \
    -addext "subjectAltName=DNS:localhost,DNS:127.0.0.1,IP:127.0.0.1" 2>/dev/null
fi
cert-sync --user "$cert/cert.pem" >/dev/null
project=tests/RenreLin.Tests/RenreLin.Tests.csproj
if [ $# -gt 0 ]; then
  xvfb-run -a dotnet test $project "$@"
else
  # Mono's WindowsFormsSynchronizationContext posts every await continuation to one control made on
  # the first GUI thread; after the Admin run tests' async test, xunit goes on on another thread, whose
  # GUI tests would wait on continuations nobody pumps. So the Admin run tests run in a process of their own.
  xvfb-run -a dotnet test $project --filter "FullyQualifiedName!~RenreLin.Tests.AdminRunTests"
  xvfb-run -a dotnet test $project --no-build --filter "FullyQualifiedName~RenreLin.Tests.AdminRunTests"
fi
