#!/bin/sh
# Starts the drive stand-in (stubs/Drive) on one end of a socat pty pair and prints the port name
# to give the program (select it in the serial module, or type it).
#   stubs/start-drive.sh [--can] [register file]   a path or a file of stubs/Drive: ESS42.txt
#                                                  (default, ESS42Form), MSS3.txt (MSS3Form), BUS.txt
#                                                  (bus drives) or --can SSD2505PC.txt (CAN bus drives)
#   stubs/start-drive.sh stop
# The program needs the pty shim preloaded: LD_PRELOAD=<repo>/stubs/pty/libptyshim.so mono WELNORA.Main.exe
set -e
here=$(cd "$(dirname "$0")" && pwd)
run=${TMPDIR:-/tmp}/welnora-drive
link=/dev/ttyUSB-drive
if [ -f "$run/pids" ]; then
    kill $(cat "$run/pids") 2>/dev/null || true
    [ "$(readlink $link)" = "$run/program" ] && rm -f $link
    rm -rf "$run"
fi
[ "$1" = stop ] && exit 0
can=
file=$here/Drive/ESS42.txt
for arg; do
    case $arg in
        --can) can=--can ;;
        *) [ -e "$arg" ] || arg=$here/Drive/$arg; file=$(realpath "$arg") ;;
    esac
done
shim=$here/pty/libptyshim.so
[ "$shim" -nt "$here/pty/ptyshim.c" ] || gcc -shared -fPIC -O2 -o "$shim" "$here/pty/ptyshim.c" -ldl
exe=$here/Drive/bin/Debug/Drive.exe
[ "$exe" -nt "$here/Drive/Drive.cs" ] || flock /tmp/welnora.build.lock dotnet build "$here/Drive/Drive.csproj" >/dev/null
mkdir -p "$run"
socat pty,raw,echo=0,link="$run/program" pty,raw,echo=0,link="$run/drive" 2>"$run/socat.log" &
echo $! > "$run/pids"
while [ ! -e "$run/drive" ] || [ ! -e "$run/program" ]; do
    kill -0 $(cat "$run/pids") 2>/dev/null || { cat "$run/socat.log" >&2; exit 1; }
    sleep 0.1
done
LD_PRELOAD=$shim nohup mono "$exe" "$run/drive" "$file" $can >"$run/drive.log" 2>&1 &
drive=$!
echo $drive >> "$run/pids"
until grep -qs ready "$run/drive.log"; do
    kill -0 $drive 2>/dev/null || { cat "$run/drive.log" >&2; kill $(cat "$run/pids"); exit 1; }
    sleep 0.1
done
# Mono's SerialPort.GetPortNames lists /dev/ttyS*, /dev/ttyUSB* and /dev/ttyACM*.
if ln -sf "$run/program" $link 2>/dev/null; then echo $link; else echo "$run/program"; fi
