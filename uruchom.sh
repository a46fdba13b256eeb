#!/usr/bin/env bash
# Starts the program under Mono, with the stand-in server on 127.0.0.1.
# Usage: bash uruchom.sh [port]   (the server's port, 5150 when not given)
set -euo pipefail
cd "$(dirname "$0")"
port=${1:-5150}
program=Handlowiec/bin/Debug/net48/Handlowiec.exe
serwer=stubs/Serwer/bin/Debug/net48/Serwer.exe

dotnet build Handlowiec.slnx -v q -nologo

export MONO_IOMAP=all
export MONO_REGISTRY_PATH="$PWD/Handlowiec/bin/rejestr"
# The stand-in database is "installed" as SQL Server Compact 3.5: the keys the start check reads.
csharp -e 'foreach (string k in new[] { "Core", "Replication" })
    Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server Compact Edition v3.5 " + k).Close();'

if ! (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
    mono "$serwer" "$port" > "Handlowiec/bin/serwer.log" 2>&1 &
    echo "Serwer: 127.0.0.1:$port (log: Handlowiec/bin/serwer.log)"
fi

# The serial text printer: a pseudo-terminal linked as the port COM1 beside the program; what it
# receives goes to COM1.txt there. Mono opens it with its modem lines answered by libliniemodemu.so.
katalog="$PWD/$(dirname "$program")"
"$katalog/drukarka" "$katalog/COM1" "$katalog/COM1.txt" > /dev/null &
drukarka=$!
trap 'kill $drukarka' EXIT
export LD_PRELOAD="$katalog/libliniemodemu.so"
echo "Drukarka tekstowa: port COM1 (wydruki: $katalog/COM1.txt)"
# The device's e-mail account: a folder of Poczta/ beside the program.
mkdir -p "$katalog/Poczta/Konto"

# The program runs from its own folder, where Mono's SerialPort opens the port "COM1".
cd "$katalog"
# The screens are laid out for the device's 240 x 320 display.
if [ -n "${DISPLAY:-}" ] && command -v Xephyr >/dev/null; then
    Xephyr :57 -screen 240x320 -no-host-grab >/dev/null 2>&1 &
    xephyr=$!
    trap 'kill $drukarka $xephyr' EXIT
    sleep 1
    DISPLAY=:57 mono Handlowiec.exe
elif [ -n "${DISPLAY:-}" ]; then
    mono Handlowiec.exe
else
    xvfb-run -a -s "-screen 0 240x320x24" mono Handlowiec.exe
fi
