/* Stand-in for Windows' user32.dll under Mono on Linux: the two calls Reminders makes to drag its
   borderless window do nothing, so a press on the pop-up no longer ends the process. */
int ReleaseCapture(void) { return 1; }
long SendMessage(void *hwnd, int msg, int wparam, int lparam) { return 0; }
