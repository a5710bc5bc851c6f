/* Stand-in for iphlpapi.dll SendARP (Windows native code) as MachineUtils calls it: the hardware address of
 * the interface that holds the IPv4 address, or of a neighbour in /proc/net/arp. Mono finds it as
 * libiphlpapi.so. */
#include <arpa/inet.h>
#include <ifaddrs.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>

static int parse_mac(const char *text, unsigned char *mac)
{
    unsigned int b[6];
    if (sscanf(text, "%x:%x:%x:%x:%x:%x", &b[0], &b[1], &b[2], &b[3], &b[4], &b[5]) != 6)
        return 0;
    for (int i = 0; i < 6; i++)
        mac[i] = (unsigned char)b[i];
    return 1;
}

int SendARP(uint32_t dest, uint32_t src, unsigned char *mac, int *length)
{
    struct ifaddrs *list, *a;
    char path[300], text[64], ip[INET_ADDRSTRLEN], line[256];
    int found = 0;
    struct in_addr address = { dest };
    FILE *f;
    if (*length < 6)
        return 111;                                 /* buffer too small */
    if (getifaddrs(&list) == 0) {
        for (a = list; a && !found; a = a->ifa_next)
            if (a->ifa_addr && a->ifa_addr->sa_family == AF_INET &&
                ((struct sockaddr_in *)a->ifa_addr)->sin_addr.s_addr == dest) {
                snprintf(path, sizeof path, "/sys/class/net/%s/address", a->ifa_name);
                if ((f = fopen(path, "r"))) {
                    found = fgets(text, sizeof text, f) && parse_mac(text, mac);
                    fclose(f);
                }
            }
        freeifaddrs(list);
    }
    inet_ntop(AF_INET, &address, ip, sizeof ip);
    if (!found && (f = fopen("/proc/net/arp", "r"))) {
        while (!found && fgets(line, sizeof line, f)) {
            char entry[64], hw[64];
            if (sscanf(line, "%63s %*s %*s %63s", entry, hw) == 2 && !strcmp(entry, ip))
                found = parse_mac(hw, mac);
        }
        fclose(f);
    }
    if (!found)
        return 67;                                  /* no such host */
    *length = 6;
    return 0;
}
