/* Stand-in for the Marzhauser Tango_DLL.dll (the LSX_ entry points that 010's Stage calls): a stage that holds and reports the position it was sent to. */
#include <string.h>

#define MAX_LINKS 16

typedef struct
{
    int used;
    int connected;
    int activeAxes;
    int joystickOn;
    double pos[4];
    double minLimit[4];
    double maxLimit[4];
} Link;

static Link links[MAX_LINKS];

/* Error codes as the Tango DLL returns them: 0 is success. */
enum { TANGO_OK = 0, TANGO_NO_LINK = 4001, TANGO_NOT_CONNECTED = 4002, TANGO_BAD_AXIS = 4003 };

static Link *get(int id)
{
    if (id < 0 || id >= MAX_LINKS || !links[id].used)
        return 0;
    return &links[id];
}

#define LINK(id) Link *l = get(id); if (!l) return TANGO_NO_LINK;
#define CONNECTED(id) LINK(id); if (!l->connected) return TANGO_NOT_CONNECTED;

int LSX_CreateLSID(int *plLSID)
{
    int i;
    for (i = 0; i < MAX_LINKS; i++)
    {
        if (!links[i].used)
        {
            memset(&links[i], 0, sizeof(Link));
            links[i].used = 1;
            links[i].activeAxes = 15;
            for (int a = 0; a < 4; a++)
            {
                links[i].minLimit[a] = -1000;
                links[i].maxLimit[a] = 1000;
            }
            *plLSID = i;
            return TANGO_OK;
        }
    }
    *plLSID = -1;
    return TANGO_NO_LINK;
}

int LSX_FreeLSID(int lLSID) { LINK(lLSID); l->used = 0; return TANGO_OK; }

int LSX_ConnectSimple(int lLSID, int lAnInterfaceType, const char *pcAComName, int lABaudRate, int bAShowProt)
{
    LINK(lLSID);
    l->connected = 1;
    return TANGO_OK;
}

int LSX_Disconnect(int lLSID) { LINK(lLSID); l->connected = 0; return TANGO_OK; }

/* Settings of the mechanics: accepted, nothing to drive. */
int LSX_SetPitch(int lLSID, double x, double y, double z, double a) { CONNECTED(lLSID); return TANGO_OK; }
int LSX_SetGear(int lLSID, double x, double y, double z, double a) { CONNECTED(lLSID); return TANGO_OK; }
int LSX_SetDimensions(int lLSID, int x, int y, int z, int a) { CONNECTED(lLSID); return TANGO_OK; }
int LSX_SetAxisDirection(int lLSID, int x, int y, int z, int a) { CONNECTED(lLSID); return TANGO_OK; }
int LSX_SetSwitchActive(int lLSID, int x, int y, int z, int a) { CONNECTED(lLSID); return TANGO_OK; }
int LSX_SetSwitchPolarity(int lLSID, int x, int y, int z, int a) { CONNECTED(lLSID); return TANGO_OK; }
int LSX_SetMotorCurrent(int lLSID, double x, double y, double z, double a) { CONNECTED(lLSID); return TANGO_OK; }
int LSX_SetReduction(int lLSID, double x, double y, double z, double a) { CONNECTED(lLSID); return TANGO_OK; }
int LSX_SetPowerAmplifier(int lLSID, int bAmplifier) { CONNECTED(lLSID); return TANGO_OK; }
int LSX_SetAccel(int lLSID, double x, double y, double z, double a) { CONNECTED(lLSID); return TANGO_OK; }
int LSX_SetVel(int lLSID, double x, double y, double z, double a) { CONNECTED(lLSID); return TANGO_OK; }
int LSX_SetJoystickDir(int lLSID, int x, int y, int z, int a) { CONNECTED(lLSID); return TANGO_OK; }
int LSX_SoftwareReset(int lLSID) { CONNECTED(lLSID); return TANGO_OK; }
int LSX_StopAxes(int lLSID) { CONNECTED(lLSID); return TANGO_OK; }

int LSX_SetActiveAxes(int lLSID, int lFlags) { CONNECTED(lLSID); l->activeAxes = lFlags; return TANGO_OK; }
int LSX_GetActiveAxes(int lLSID, int *plFlags) { CONNECTED(lLSID); *plFlags = l->activeAxes; return TANGO_OK; }

int LSX_SetLimit(int lLSID, int lAxis, double dMinRange, double dMaxRange)
{
    CONNECTED(lLSID);
    if (lAxis < 1 || lAxis > 4)
        return TANGO_BAD_AXIS;
    l->minLimit[lAxis - 1] = dMinRange;
    l->maxLimit[lAxis - 1] = dMaxRange;
    return TANGO_OK;
}

int LSX_GetLimit(int lLSID, int lAxis, double *pdMinRange, double *pdMaxRange)
{
    CONNECTED(lLSID);
    if (lAxis < 1 || lAxis > 4)
        return TANGO_BAD_AXIS;
    *pdMinRange = l->minLimit[lAxis - 1];
    *pdMaxRange = l->maxLimit[lAxis - 1];
    return TANGO_OK;
}

/* Calibration drives the flagged axes (bit 1=X, 2=Y, 4=Z, 8=A) to their end switch and makes it zero. */
int LSX_CalibrateEx(int lLSID, int lFlags)
{
    CONNECTED(lLSID);
    for (int a = 0; a < 4; a++)
        if (lFlags & (1 << a))
            l->pos[a] = 0;
    return TANGO_OK;
}

int LSX_RMeasureEx(int lLSID, int lFlags) { CONNECTED(lLSID); return TANGO_OK; }

int LSX_MoveAbs(int lLSID, double dX, double dY, double dZ, double dA, int bWait)
{
    double target[4] = { dX, dY, dZ, dA };
    CONNECTED(lLSID);
    for (int a = 0; a < 4; a++)
        if (l->activeAxes & (1 << a))
            l->pos[a] = target[a];
    return TANGO_OK;
}

int LSX_GetPos(int lLSID, double *pdX, double *pdY, double *pdZ, double *pdA)
{
    CONNECTED(lLSID);
    *pdX = l->pos[0];
    *pdY = l->pos[1];
    *pdZ = l->pos[2];
    *pdA = l->pos[3];
    return TANGO_OK;
}

/* One status letter an axis: '@' standing still (moves end at once here), '-' disabled. */
int LSX_GetStatusAxis(int lLSID, char *pcStatusAxisStr, int lMaxLen)
{
    char status[5];
    CONNECTED(lLSID);
    for (int a = 0; a < 4; a++)
        status[a] = (l->activeAxes & (1 << a)) ? '@' : '-';
    status[4] = 0;
    if (lMaxLen <= 0)
        return TANGO_OK;
    strncpy(pcStatusAxisStr, status, lMaxLen - 1);
    pcStatusAxisStr[lMaxLen - 1] = 0;
    return TANGO_OK;
}

int LSX_SetJoystickOn(int lLSID, int bPositionCount, int bEncoder) { CONNECTED(lLSID); l->joystickOn = 1; return TANGO_OK; }
int LSX_SetJoystickOff(int lLSID) { CONNECTED(lLSID); l->joystickOn = 0; return TANGO_OK; }

int LSX_GetJoystick(int lLSID, int *pbJoystickOn, int *pbManual, int *pbPositionCount, int *pbEncoder)
{
    CONNECTED(lLSID);
    *pbJoystickOn = l->joystickOn;
    *pbManual = 0;
    *pbPositionCount = l->joystickOn;
    *pbEncoder = l->joystickOn;
    return TANGO_OK;
}
