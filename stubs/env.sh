# Sourced before starting or testing BUSDOWN under Mono: builds the kernel32 stand-in,
# preloads it, puts the Shutdown stand-in first on PATH and lets backslash paths stand.
stubs=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
gcc -shared -fPIC -o "$stubs/libkernel32.so" "$stubs/kernel32.c"
export LD_PRELOAD="$stubs/libkernel32.so" PATH="$stubs:$PATH" MONO_IOMAP=all
