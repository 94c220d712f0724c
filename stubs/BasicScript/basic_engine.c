/* Stand-in for the native Basic engine's argument entry points that 006's Module1 imports (ebGet..., ebSet...): each argument slot lpArgs[n] points at the argument's storage, which is read and written in place. It runs no script. */
#include <stdint.h>

short ebGetBool(void **lpArgs, int n) { return *(short *) lpArgs[n]; }
void ebSetBool(void **lpArgs, int n, short value) { *(short *) lpArgs[n] = value; }

short ebGetInt(void **lpArgs, int n) { return *(short *) lpArgs[n]; }
void ebSetInt(void **lpArgs, int n, short value) { *(short *) lpArgs[n] = value; }

int ebGetLong(void **lpArgs, int n) { return *(int *) lpArgs[n]; }
void ebSetLong(void **lpArgs, int n, int value) { *(int *) lpArgs[n] = value; }

float ebGetSingle(void **lpArgs, int n) { return *(float *) lpArgs[n]; }
void ebSetSingle(void **lpArgs, int n, float value) { *(float *) lpArgs[n] = value; }

double ebGetDouble(void **lpArgs, int n) { return *(double *) lpArgs[n]; }
void ebSetDouble(void **lpArgs, int n, double value) { *(double *) lpArgs[n] = value; }

/* An object argument holds the address by which the engine knows the object. */
uint32_t ebGetObject(void **lpArgs, int n) { return *(uint32_t *) lpArgs[n]; }
