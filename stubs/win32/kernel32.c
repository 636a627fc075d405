/*
 * Stand-in for the kernel32.dll entry point MessageBoxEx (src/VariousSettingsForm.cs) calls.
 * Built by src/VMMAP.csproj into libkernel32.so beside VMMAP.exe.
 */
#define _GNU_SOURCE
#include <stdint.h>
#include <unistd.h>
#include <sys/syscall.h>

intptr_t GetCurrentThreadId(void) { return (intptr_t)syscall(SYS_gettid); }
