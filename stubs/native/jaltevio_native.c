/* Stand-in of the native engine: the entry points that the program imports from Jaltevio_.dll,
 * Jaltevio.dll, Jaltevio.OCV.dll and the Registration.DA libraries. There is no engine behind
 * them: the licence, expiry and registration entry points always refuse, and the others hold
 * what they are given. */
#include <stdint.h>
#include <string.h>

static char application_code[64];
static int32_t application_key;
static int memory_trace;
static int trace_lock;
static uint64_t random_seed;

/* Licence check of feature i (and, with -1, the restriction bits): no licence, no feature. */
int32_t _Dummy(int32_t i)
{
    (void)i;
    return 0;
}

/* The licence's last valid day: the stand-in's licence expired on 1900-01-01. */
void GetExpirationDate(int32_t *year, int32_t *month, int32_t *day)
{
    if (year) *year = 1900;
    if (month) *month = 1;
    if (day) *day = 1;
}

/* The usage restriction text of the licence (UTF-16, into the caller's buffer): none. */
void GetUsageRestrictionData1(uint16_t *text)
{
    if (text) text[0] = 0;
}

/* Registration module: never initialized, so registration is refused. */
int32_t Initialized(void)
{
    return 0;
}

void SetApplicationCode(const char *code, int32_t key)
{
    if (code) {
        strncpy(application_code, code, sizeof application_code - 1);
        application_code[sizeof application_code - 1] = 0;
    } else {
        application_code[0] = 0;
    }
    application_key = key;
}

void EnableMemoryTrace(int32_t enable)
{
    memory_trace = enable != 0;
}

void EnableTraceLock(int32_t enable)
{
    trace_lock = enable != 0;
}

/* Memory the library has allocated: this stand-in allocates none. */
int64_t AllocatedMemorySize(void)
{
    return 0;
}

void SetRandomSeed(uint64_t seed)
{
    random_seed = seed;
}
