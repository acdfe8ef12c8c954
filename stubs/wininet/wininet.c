/* Stand-in for wininet.dll's InternetGetConnectedState, built as libwininet.so: connected while a
   network interface other than the loopback is up. */
#include <stddef.h>
#include <ifaddrs.h>
#include <net/if.h>

int InternetGetConnectedState(int *description, int reserved)
{
	struct ifaddrs *interfaces, *i;
	int connected = 0;

	*description = 0;
	if (getifaddrs(&interfaces) != 0)
		return 0;
	for (i = interfaces; i != NULL; i = i->ifa_next)
		if ((i->ifa_flags & IFF_UP) && !(i->ifa_flags & IFF_LOOPBACK))
			connected = 1;
	freeifaddrs(interfaces);
	return connected;
}
