/* Stand-in for kernel32.dll's SetProcessWorkingSetSize, which Mono on Linux lacks.
   Built into stubs/libkernel32.so and loaded with LD_PRELOAD (stubs/env.sh).
   Trimming the working set has no meaning here: it does nothing and reports success. */
int SetProcessWorkingSetSize(void *process, int minimum, int maximum)
{
    return 1;
}
