/*
 * Stand-in for the user32.dll entry points that MessageBoxEx (src/VariousSettingsForm.cs) calls
 * to centre a message box on its owner with a CBT hook. Mono's Windows Forms has no Win32 hooks
 * or window handles of that kind, so the hook is accepted and never called, the rectangles are
 * empty and moving a window does nothing; the message box itself is shown by Mono as usual.
 * Built by src/VMMAP.csproj into libuser32.so beside VMMAP.exe.
 */
#include <stdint.h>
#include <string.h>

typedef struct { int32_t left, top, right, bottom; } RECT;

intptr_t GetWindowLong(intptr_t hwnd, int32_t index) { (void)hwnd; (void)index; return 0; }

intptr_t SetWindowsHookEx(int32_t id, void *proc, intptr_t instance, intptr_t thread)
{
    (void)id; (void)proc; (void)instance; (void)thread;
    return 1;
}

int32_t UnhookWindowsHookEx(intptr_t hook) { (void)hook; return 1; }

intptr_t CallNextHookEx(intptr_t hook, int32_t code, intptr_t wparam, intptr_t lparam)
{
    (void)hook; (void)code; (void)wparam; (void)lparam;
    return 0;
}

int32_t GetWindowRect(intptr_t hwnd, RECT *rect)
{
    (void)hwnd;
    memset(rect, 0, sizeof(*rect));
    return 0;
}

int32_t SetWindowPos(intptr_t hwnd, int32_t after, int32_t x, int32_t y, int32_t cx, int32_t cy, uint32_t flags)
{
    (void)hwnd; (void)after; (void)x; (void)y; (void)cx; (void)cy; (void)flags;
    return 1;
}
