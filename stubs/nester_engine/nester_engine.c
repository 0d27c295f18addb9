/* Stand-in for the native nesting engine "nester_engine.dll" that 006 Bratelix.NesterInterface.v2 loads
   (outside code, served by no registry). A plain stand-in: it keeps the options, the callbacks and the
   containers it was given, and a run walks the nests reporting through the callbacks; it places nothing.
   Built by nester_engine.csproj into libnester_engine.so (Mono finds it for "nester_engine.dll"). */
#include <string.h>

typedef enum { RNS_OK = 0, RNS_CONTINUE = 1, RNS_INTERRUPTED = 2, RNS_ERROR = 3 } RNS_RetEnum;
typedef enum { RNS_NO_ERROR = 0, RNS_NO_SHEETS = 1, RNS_NO_PARTS = 2 } RNS_ErrorEnum;

typedef struct { int nestIndex; int numPlaced; double utilization; } RNS_NestResult;

typedef struct {
    void *callbackData;
    int (*interruptCallback)(void *);
    void (*errorCallback)(void *, RNS_ErrorEnum, char *);
    void (*preparationProgressCallback)(void *, double, int);
    RNS_RetEnum (*beginSearchCallback)(void *, int);
    RNS_RetEnum (*endSearchCallback)(void *, int, int, RNS_NestResult *);
    void (*nestingProgressCallback)(void *, int, double, int, int, RNS_NestResult *);
    int numNests;
    int searchSteps;
} RNS_OptionsInterface;

typedef struct { int count; } RNS_SheetContainerInterface;
typedef struct { int count; } RNS_NestContainerInterface;
typedef struct { int count; } RNS_PartContainerInterface;

static RNS_OptionsInterface options;
static RNS_SheetContainerInterface sheets;
static RNS_NestContainerInterface nests;
static RNS_PartContainerInterface parts;

RNS_OptionsInterface *rns_Options(void) { return &options; }
RNS_SheetContainerInterface *rns_SheetContainer(void) { return &sheets; }
RNS_NestContainerInterface *rns_NestContainer(void) { return &nests; }
RNS_PartContainerInterface *rns_PartContainer(void) { return &parts; }

RNS_RetEnum rns_ShutDown(void)
{
    memset(&options, 0, sizeof options);
    memset(&sheets, 0, sizeof sheets);
    memset(&nests, 0, sizeof nests);
    memset(&parts, 0, sizeof parts);
    return RNS_OK;
}

RNS_RetEnum rns_RunNester(void)
{
    int numNests = options.numNests > 0 ? options.numNests : 1;
    int steps = options.searchSteps > 0 ? options.searchSteps : 4;
    int n, k;
    nests.count = 0;
    for (k = 1; k <= steps; k++)
        if (options.preparationProgressCallback)
            options.preparationProgressCallback(options.callbackData, (double)k / steps, k == steps);
    for (n = 0; n < numNests; n++) {
        RNS_NestResult result = { n, parts.count, 0.0 };
        if (options.beginSearchCallback && options.beginSearchCallback(options.callbackData, n) != RNS_CONTINUE)
            return RNS_INTERRUPTED;
        for (k = 1; k <= steps; k++) {
            if (options.interruptCallback && options.interruptCallback(options.callbackData)) {
                if (options.errorCallback)
                    options.errorCallback(options.callbackData, RNS_NO_ERROR, "interrupted");
                return RNS_INTERRUPTED;
            }
            if (options.nestingProgressCallback)
                options.nestingProgressCallback(options.callbackData, n, (double)k / steps, k, 1, &result);
        }
        nests.count++;
        if (options.endSearchCallback && options.endSearchCallback(options.callbackData, n, 1, &result) != RNS_CONTINUE)
            return RNS_INTERRUPTED;
    }
    return RNS_OK;
}
