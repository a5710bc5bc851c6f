/* Stand-in for SysInfo.dll (Windows native code) as CPUInfo calls it, answering from /proc/cpuinfo on x86
 * (vendor_id, cpu family, model, stepping, model name, cpu MHz) and on Arm (CPU implementer, architecture,
 * part, revision). Family and model are split back into their base and extended CPUID fields. Mono finds it
 * as libSysInfo.so; strings are returned malloc'd, as Mono frees them. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* The value of the first line of /proc/cpuinfo whose key is one of the given names. */
static int field(const char *names, char *value, size_t size)
{
    FILE *f = fopen("/proc/cpuinfo", "r");
    char line[512];
    int found = 0;
    if (!f)
        return 0;
    while (!found && fgets(line, sizeof line, f)) {
        char *colon = strchr(line, ':'), key[128];
        if (!colon)
            continue;
        snprintf(key, sizeof key, "|%.*s|", (int)(colon - line), line);
        for (char *end = key + strlen(key) - 2; end > key && (*end == ' ' || *end == '\t'); end--)
            end[0] = '|', end[1] = 0;
        if (strstr(names, key)) {
            colon++;
            while (*colon == ' ')
                colon++;
            snprintf(value, size, "%s", colon);
            value[strcspn(value, "\n")] = 0;
            found = 1;
        }
    }
    fclose(f);
    return found;
}

static int number(const char *names)
{
    char value[128];
    return field(names, value, sizeof value) ? (int)strtol(value, NULL, 0) : 0;
}

/* Read once: the getters below each need both. */
static int family(void)
{
    static int value = -1;
    if (value < 0)
        value = number("|cpu family|CPU architecture|");
    return value;
}

static int model(void)
{
    static int value = -1;
    if (value < 0)
        value = number("|model|CPU part|");
    return value;
}

char *getCPUVendor(void)
{
    char value[128] = "";
    field("|vendor_id|CPU implementer|", value, sizeof value);
    return strdup(value);
}

char *getCPUTypeDesc(void)
{
    char value[256] = "";
    field("|model name|Processor|Hardware|", value, sizeof value);
    return strdup(value);
}

int getCPUSpeed(void)
{
    char value[128];
    FILE *f;
    int khz = 0;
    if (field("|cpu MHz|", value, sizeof value))
        return (int)atof(value);
    if ((f = fopen("/sys/devices/system/cpu/cpu0/cpufreq/cpuinfo_max_freq", "r"))) {
        if (fscanf(f, "%d", &khz) != 1)
            khz = 0;
        fclose(f);
    }
    return khz / 1000;
}

int getCPUFamily(void) { return family() >= 15 ? 15 : family(); }
int getCPUExtendedFamily(void) { return family() >= 15 ? family() - 15 : 0; }
int getCPUModel(void) { return family() == 6 || family() >= 15 ? model() & 0xf : model(); }
int getCPUExtendedModel(void) { return family() == 6 || family() >= 15 ? model() >> 4 : 0; }
int getCPUStepping(void) { return number("|stepping|CPU revision|"); }
int getCPUType(void) { return 0; }
