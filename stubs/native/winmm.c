/* Stand-in for the Windows winmm PlaySound: prints the sound file it was asked to play and its
   flags, plays nothing, returns TRUE. Mono passes the CharSet.Auto string as UTF-8. */
#include <stdio.h>

int PlaySound(const char *pszSound, void *hmod, int fdwSound)
{
    printf("PlaySound [%s] flags 0x%x\n", pszSound ? pszSound : "(null)", fdwSound);
    fflush(stdout);
    return 1;
}
