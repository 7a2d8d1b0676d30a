#!/bin/bash
# Builds the native stand-ins libwinmm.so and libkernel32.so into the given directory
# (default: this one); put that directory on LD_LIBRARY_PATH.
set -e
src="$(cd "$(dirname "$0")" && pwd)"
out="${1:-$src}"
mkdir -p "$out"
gcc -shared -fPIC -o "$out/libwinmm.so" "$src/winmm.c"
gcc -shared -fPIC -o "$out/libkernel32.so" "$src/kernel32.c"
