/* A tiny VST3 module for the tests: its factory offers IPluginFactory2 (unless built with
   FACTORY1_ONLY) and two classes. Balance() gives the references and ModuleEntry calls not yet
   given back by release and ModuleExit. */
#include <stdint.h>
#include <string.h>

typedef int32_t tresult;
typedef struct { char vendor[64]; char url[256]; char email[128]; int32_t flags; } PFactoryInfo;
typedef struct { char cid[16]; int32_t cardinality; char category[32]; char name[64]; } PClassInfo;
typedef struct
{
    PClassInfo base;
    uint32_t classFlags;
    char subCategories[128]; char vendor[64]; char version[64]; char sdkVersion[64];
} PClassInfo2;

typedef struct Factory { const struct Vtable* vtable; } Factory;
struct Vtable
{
    tresult (*queryInterface)(Factory*, const unsigned char*, void**);
    uint32_t (*addRef)(Factory*);
    uint32_t (*release)(Factory*);
    tresult (*getFactoryInfo)(Factory*, PFactoryInfo*);
    int32_t (*countClasses)(Factory*);
    tresult (*getClassInfo)(Factory*, int32_t, PClassInfo*);
    tresult (*createInstance)(Factory*, const char*, const char*, void**);
    tresult (*getClassInfo2)(Factory*, int32_t, PClassInfo2*);
};

static const unsigned char factory2_iid[16] =
    { 0x00, 0x07, 0xB6, 0x50, 0xF2, 0x4B, 0x4C, 0x0B, 0xA4, 0x64, 0xED, 0xB9, 0xF0, 0x0B, 0x2A, 0xBB };
static const char* names[2] = { "Test Gain", "Test Delay" };
static const char* subCategories[2] = { "Fx|Dynamics", "Fx|Delay" };

static int balance;

int Balance(void) { return balance; }
static uint32_t addRef(Factory* self) { return ++balance; }
static uint32_t release(Factory* self) { return --balance; }

static tresult queryInterface(Factory* self, const unsigned char* iid, void** obj)
{
#ifndef FACTORY1_ONLY
    if (memcmp(iid, factory2_iid, 16) == 0)
    {
        *obj = self;
        addRef(self);
        return 0;
    }
#endif
    *obj = 0;
    return -1;
}

static tresult getFactoryInfo(Factory* self, PFactoryInfo* info)
{
    memset(info, 0, sizeof *info);
    strcpy(info->vendor, "Factory Vendor");
    return 0;
}

static int32_t countClasses(Factory* self) { return 2; }

static tresult getClassInfo(Factory* self, int32_t index, PClassInfo* info)
{
    if (index < 0 || index > 1)
        return 2;
    memset(info, 0, sizeof *info);
    for (int i = 0; i < 16; i++)
        info->cid[i] = (char)(index * 16 + i);
    info->cardinality = 0x7FFFFFFF;
    strcpy(info->category, "Audio Module Class");
    strcpy(info->name, names[index]);
    return 0;
}

static tresult createInstance(Factory* self, const char* cid, const char* iid, void** obj) { return -1; }

static tresult getClassInfo2(Factory* self, int32_t index, PClassInfo2* info)
{
    memset(info, 0, sizeof *info);
    if (getClassInfo(self, index, &info->base) != 0)
        return 2;
    strcpy(info->subCategories, subCategories[index]);
    strcpy(info->vendor, "Class Vendor");
    strcpy(info->version, "1.2.3");
    strcpy(info->sdkVersion, "VST 3.7");
    return 0;
}

static const struct Vtable vtable =
    { queryInterface, addRef, release, getFactoryInfo, countClasses, getClassInfo, createInstance, getClassInfo2 };
static Factory factory = { &vtable };

Factory* GetPluginFactory(void) { addRef(&factory); return &factory; }
_Bool ModuleEntry(void* handle) { return ++balance; }
_Bool ModuleExit(void) { return --balance >= 0; }
