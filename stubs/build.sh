#!/bin/sh
# Builds the native stand-ins into stubs/lib (put it on LD_LIBRARY_PATH).
set -e
cd "$(dirname "$0")"
mkdir -p lib
gcc -shared -fPIC -O2 -o lib/libsetupapi.so devices.c
cp lib/libsetupapi.so lib/libuser32.so
gcc -O2 -o lib/program program.c
gcc -shared -fPIC -O2 -o lib/libserialpty.so serialpty.c -ldl
