/* Stand-in for the Windows kernel32 SetSystemTime: prints the UTC time it was asked to set,
   changes nothing on the machine, returns TRUE. */
#include <stdio.h>

typedef struct
{
    unsigned short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

int SetSystemTime(const SYSTEMTIME *t)
{
    printf("SetSystemTime %04u-%02u-%02u %02u:%02u:%02u.%03u UTC\n", t->wYear, t->wMonth, t->wDay,
           t->wHour, t->wMinute, t->wSecond, t->wMilliseconds);
    fflush(stdout);
    return 1;
}
