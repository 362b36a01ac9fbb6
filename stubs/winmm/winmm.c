/* Stand-in for Windows' winmm.dll (PlaySound), which Mono can't have on Linux: it plays nothing
   and reports success. Built to libwinmm.so, which Mono loads for "winmm.dll". */
int PlaySound(const void *sound, void *module, unsigned int flags)
{
    (void) sound;
    (void) module;
    (void) flags;
    return 1;
}
