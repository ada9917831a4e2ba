/* A stand-in for the iOS player's native plugin side: each function prints its name and its
   arguments as one line. A search finds this machine's host name once a broadcast runs. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static int broadcasting;

static void say(const char *name, const char *args)
{
    printf("%s(%s)\n", name, args);
    fflush(stdout);
}

void _StartBroadcast(void) { say(__func__, ""); broadcasting = 1; }
void _StopBroadcast(void) { say(__func__, ""); broadcasting = 0; }
void _StartSearching(void) { say(__func__, ""); }
void _StopSearching(void) { say(__func__, ""); }

/* "_" until a host is found; the runtime frees the string it is given. */
char *_GetResult(void)
{
    char host[256] = "_";
    if (broadcasting)
    {
        gethostname(host, sizeof host);
        host[sizeof host - 1] = '\0';
    }
    say(__func__, "");
    return strdup(host);
}

void _InitManager(const char *gameObject) { say(__func__, gameObject); }
void _FindDevices(void) { say(__func__, ""); }
void _SendMessageToPeer(const char *message) { say(__func__, message); }
void _CloseConnection(void) { say(__func__, ""); }
void _RateApp(void) { say(__func__, ""); }

void _ShowAlert(const char *title, const char *message, const char *buttonText)
{
    printf("%s(%s, %s, %s)\n", __func__, title, message, buttonText);
    fflush(stdout);
}
