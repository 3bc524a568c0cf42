#!/usr/bin/env bash
# Builds every project and runs every test assembly under Mono (needs DISPLAY: run it under
# xvfb-run -a). Ends with "N passed, N failed".
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all PATH="$PWD/stubs/bin:$PATH"
dotnet build ElneRia.slnx -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
passou=0; falhou=0
for dll in */tests/bin/Debug/net48/*.Tests.dll; do
    xml=$(mktemp)
    mono "$(dirname "$dll")/xunit.console.exe" "$dll" -xml "$xml" || true
    read -r p f < <(python3 -c "import sys,xml.etree.ElementTree as E; a=E.parse(sys.argv[1]).getroot().find('assembly'); print(a.get('passed'), int(a.get('failed'))+int(a.get('errors')))" "$xml" 2>/dev/null || echo "0 1")
    passou=$((passou + p)); falhou=$((falhou + f)); rm -f "$xml"
done
echo "$passou passed, $falhou failed"
[ "$falhou" -eq 0 ]
