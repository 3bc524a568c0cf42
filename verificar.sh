#!/usr/bin/env bash
# Builds every project and runs every test assembly under Mono (needs DISPLAY: run it under
# xvfb-run -a). Ends with "N passed, N failed".
set -u
cd "$(dirname "$0")"
export MONO_IOMAP=all PATH="$PWD/stubs/bin:$PATH"
dotnet build ElneRia.slnx -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }

# Certificado de teste "ElneRia Teste" no repositório CurrentUser/My do Mono, com a chave privada.
if ! ls ~/.config/.mono/keypairs/*.xml > /dev/null 2>&1; then
    c=$(mktemp -d)
    openssl req -x509 -newkey rsa:2048 -nodes -keyout "$c/k.pem" -out "$c/c.pem" -subj "/CN=ElneRia Teste" -days 3650 2> /dev/null
    openssl x509 -in "$c/c.pem" -outform der -out "$c/c.cer"
    openssl pkcs12 -export -legacy -in "$c/c.pem" -inkey "$c/k.pem" -out "$c/c.pfx" -passout pass:segredo
    certmgr -add -c My "$c/c.cer" > /dev/null && certmgr -importKey -c -p segredo My "$c/c.pfx" > /dev/null
fi
# Firebird 3 (RealizarConcentracao): o servidor do Debian e a senha do SYSDBA para os testes.
pgrep -x firebird > /dev/null || { /usr/sbin/fbguard -daemon -forever; sleep 2; }
eval "$(grep '^ISC_' /etc/firebird/3.0/SYSDBA.password)"
export ISC_USER ISC_PASSWORD

# IBPT: a URL fixa (https://apidoni.ibpt.org.br) chega ao substituto pelo /etc/hosts, com um
# certificado TLS para esse nome na lista de confiança do Mono.
ibpt=~/.config/elneria-ibpt
if [ ! -f "$ibpt/ibpt.pem" ]; then
    mkdir -p "$ibpt"
    openssl req -x509 -newkey rsa:2048 -nodes -keyout "$ibpt/ibpt.key" -out "$ibpt/ibpt.pem" -subj /CN=apidoni.ibpt.org.br \
        -addext subjectAltName=DNS:apidoni.ibpt.org.br -days 3650 2> /dev/null
fi
cp "$ibpt/ibpt.pem" "/usr/share/.mono/new-certs/Trust/$(openssl x509 -in "$ibpt/ibpt.pem" -noout -subject_hash).0"
grep -q "apidoni.ibpt.org.br" /etc/hosts || echo "127.0.0.1 apidoni.ibpt.org.br" >> /etc/hosts

# Substitutos dos servidores (stubs/), só em 127.0.0.1.
pids=()
python3 stubs/sefaz.py 8085 & pids+=($!)
python3 stubs/blocox.py 8086 & pids+=($!)
python3 stubs/boletos.py 8087 elneria segredo & pids+=($!)
python3 stubs/cep.py 8088 & pids+=($!)
python3 stubs/ibpt.py "$ibpt/ibpt.pem" "$ibpt/ibpt.key" 443 & pids+=($!)
trap 'kill "${pids[@]}" 2> /dev/null' EXIT
sleep 1

passou=0; falhou=0
for dll in */tests/bin/Debug/net48/*.Tests.dll; do
    xml=$(mktemp)
    mono "$(dirname "$dll")/xunit.console.exe" "$dll" -xml "$xml" || true
    read -r p f < <(python3 -c "import sys,xml.etree.ElementTree as E; a=E.parse(sys.argv[1]).getroot().find('assembly'); print(a.get('passed'), int(a.get('failed'))+int(a.get('errors')))" "$xml" 2>/dev/null || echo "0 1")
    passou=$((passou + p)); falhou=$((falhou + f)); rm -f "$xml"
done
echo "$passou passed, $falhou failed"
[ "$falhou" -eq 0 ]
