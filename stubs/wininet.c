/*
 * Stand-in for Windows' wininet.dll, for Mono on Linux: only InternetGetConnectedState, the one
 * call Zalmevo.Generale.InternetConnesso makes. It answers from this machine's own state:
 * connected, with the LAN flag, when a network interface other than loopback is up; not
 * connected otherwise. Mono finds it for "wininet.dll" through the dllmap in the program's
 * configuration file (src/App.config).
 */
#include <stddef.h>
#include <ifaddrs.h>
#include <net/if.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(unsigned int *flags, unsigned int reserved)
{
    struct ifaddrs *interfacce, *i;
    int connesso = 0;

    (void)reserved;
    if (getifaddrs(&interfacce) == 0)
    {
        for (i = interfacce; i != NULL; i = i->ifa_next)
            if ((i->ifa_flags & IFF_UP) && !(i->ifa_flags & IFF_LOOPBACK))
                connesso = 1;
        freeifaddrs(interfacce);
    }
    if (flags != NULL)
        *flags = connesso ? INTERNET_CONNECTION_LAN : 0;
    return connesso;
}
