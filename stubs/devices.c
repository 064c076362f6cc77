/*
 * Stand-in for the Windows USB device layer (setupapi.dll and user32's device
 * notifications), which is a Windows host and not rebuilt here. Built as
 * libsetupapi.so and libuser32.so, Mono loads it for the library's DllImports.
 * It reports no device present and accepts the notification registration.
 */
#include <stdint.h>
#include <stdlib.h>

static int device_info_set;
static int notification;

void *SetupDiGetClassDevs(void *class_guid, void *enumerator, void *parent, int32_t flags)
{
    return &device_info_set;
}
void *SetupDiGetClassDevsW(void *g, void *e, void *p, int32_t f) { return SetupDiGetClassDevs(g, e, p, f); }
void *SetupDiGetClassDevsA(void *g, void *e, void *p, int32_t f) { return SetupDiGetClassDevs(g, e, p, f); }

/* No device: enumeration ends at the first index. */
int32_t SetupDiEnumDeviceInterfaces(void *set, void *info, void *guid, uint32_t index, void *data)
{
    return 0;
}

int32_t SetupDiGetDeviceInterfaceDetail(void *set, void *data, void *detail, uint32_t size, uint32_t *required, void *info)
{
    return 0;
}
int32_t SetupDiGetDeviceInterfaceDetailW(void *s, void *d, void *t, uint32_t z, uint32_t *r, void *i) { return 0; }
int32_t SetupDiGetDeviceInterfaceDetailA(void *s, void *d, void *t, uint32_t z, uint32_t *r, void *i) { return 0; }
int32_t SetupDiGetDeviceRegistryProperty(void *s, void *i, uint32_t p, void *t, void *b, uint32_t z, void *r) { return 0; }
int32_t SetupDiGetDeviceRegistryPropertyW(void *s, void *i, uint32_t p, void *t, void *b, uint32_t z, void *r) { return 0; }
int32_t SetupDiGetDeviceRegistryPropertyA(void *s, void *i, uint32_t p, void *t, void *b, uint32_t z, void *r) { return 0; }
int32_t SetupDiGetDevicePropertyW(void *s, void *i, void *k, uint32_t *t, void *b, int32_t z, int32_t *r, uint32_t f) { return 0; }

int32_t SetupDiDestroyDeviceInfoList(void *set)
{
    return set == &device_info_set;
}

void *RegisterDeviceNotification(void *recipient, void *filter, int32_t flags)
{
    return recipient && filter ? &notification : NULL;
}
void *RegisterDeviceNotificationW(void *r, void *f, int32_t l) { return RegisterDeviceNotification(r, f, l); }
void *RegisterDeviceNotificationA(void *r, void *f, int32_t l) { return RegisterDeviceNotification(r, f, l); }

int32_t UnregisterDeviceNotification(void *handle)
{
    return handle == &notification;
}
