/*
 * Stand-in for user32's LockWindowUpdate, which MainForm.cs declares ([DllImport("user32")])
 * and Mono does not provide. Built into bin/libTtbUser32.so and mapped for non-Windows by the
 * <dllmap> in TxtToBrl.exe.config (TxtToBrl/App.config). It only stops and restarts
 * repainting on Windows, so here it does nothing and reports success.
 */
#include <stdint.h>

/* MainForm declares the result as a C# long (64 bits); it is never read. */
int64_t LockWindowUpdate(void *hWnd)
{
    (void)hWnd;
    return 1;
}
