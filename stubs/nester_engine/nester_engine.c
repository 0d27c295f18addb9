/* Stand-in for the native nesting engine "nester_engine.dll" that 006 Bratelix.NesterInterface.v2 loads
   (outside code, served by no registry). A plain stand-in: it keeps the options, the callbacks and the
   containers it was given, and a run walks the nests reporting through the callbacks. Its placement is
   plain: each part is its rectangle (length x height, no rotation), its pieces laid in rows on the sheet
   inside the edge distance, the part distance between them; a nest a sheet while pieces that fit a sheet
   remain. The pieces placed (part, nest, lower left corner) are in the nest container.
   Built by nester_engine.csproj into libnester_engine.so (Mono finds it for "nester_engine.dll"). */
#include <string.h>

#define RNS_MAX_SHEETS 16
#define RNS_MAX_PARTS 1000
#define RNS_MAX_PIECES 10000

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
    double edgeDistance;
    double partDistance;
} RNS_OptionsInterface;

typedef struct { int count; double length[RNS_MAX_SHEETS]; double height[RNS_MAX_SHEETS]; } RNS_SheetContainerInterface;
typedef struct {
    int count;
    int numPlaced;
    int part[RNS_MAX_PIECES];
    int nest[RNS_MAX_PIECES];
    double x[RNS_MAX_PIECES];
    double y[RNS_MAX_PIECES];
} RNS_NestContainerInterface;
typedef struct { int count; int quantity[RNS_MAX_PARTS]; double length[RNS_MAX_PARTS]; double height[RNS_MAX_PARTS]; } RNS_PartContainerInterface;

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

static int pieceOf[RNS_MAX_PIECES];
static int done[RNS_MAX_PIECES];
static int numPieces;

/* the sheet of nest n: the sheets in turn, the last one repeating */
static int sheetOf(int n)
{
    return n < sheets.count ? n : (sheets.count > 0 ? sheets.count - 1 : 0);
}

/* whether piece i fits an empty sheet s inside its edge distance */
static int fits(int i, int s)
{
    double l = parts.length[pieceOf[i]], h = parts.height[pieceOf[i]], edge = options.edgeDistance;
    return l > 0 && h > 0 && edge + l <= sheets.length[s] - edge && edge + h <= sheets.height[s] - edge;
}

static int piecesLeft(int s)
{
    int i;
    for (i = 0; i < numPieces; i++)
        if (!done[i] && fits(i, s))
            return 1;
    return 0;
}

/* lays the pieces still to place on the sheet of nest n, row after row from the lower left corner; a
   piece that does not fit the row goes to a new row above it, or waits for the next sheet */
static void place(int n, RNS_NestResult *result)
{
    int s = sheetOf(n), i;
    double edge = options.edgeDistance, gap = options.partDistance;
    double maxX = sheets.length[s] - edge, maxY = sheets.height[s] - edge;
    double x = edge, y = edge, row = 0, area = 0;
    for (i = 0; i < numPieces; i++) {
        double l = parts.length[pieceOf[i]], h = parts.height[pieceOf[i]];
        if (done[i] || !fits(i, s))
            continue;
        if (x + l > maxX) {
            if (y + row + gap + h > maxY)
                continue;
            x = edge;
            y += row + gap;
            row = 0;
        }
        if (y + h > maxY)
            continue;
        nests.part[nests.numPlaced] = pieceOf[i];
        nests.nest[nests.numPlaced] = n;
        nests.x[nests.numPlaced] = x;
        nests.y[nests.numPlaced] = y;
        nests.numPlaced++;
        done[i] = 1;
        x += l + gap;
        if (h > row)
            row = h;
        area += l * h;
        result->numPlaced++;
    }
    if (result->numPlaced > 0)
        result->utilization = area / (sheets.length[s] * sheets.height[s]);
}

RNS_RetEnum rns_RunNester(void)
{
    int numNests = options.numNests > 0 ? options.numNests : 1;
    int steps = options.searchSteps > 0 ? options.searchSteps : 4;
    int n, k, p;
    nests.count = 0;
    nests.numPlaced = 0;
    numPieces = 0;
    for (p = 0; p < parts.count && p < RNS_MAX_PARTS; p++)
        for (k = 0; k < parts.quantity[p] && numPieces < RNS_MAX_PIECES; k++) {
            pieceOf[numPieces] = p;
            done[numPieces++] = 0;
        }
    for (k = 1; k <= steps; k++)
        if (options.preparationProgressCallback)
            options.preparationProgressCallback(options.callbackData, (double)k / steps, k == steps);
    for (n = 0; n < numNests && (n == 0 || piecesLeft(sheetOf(n))); n++) {
        RNS_NestResult result = { n, 0, 0.0 };
        if (options.beginSearchCallback && options.beginSearchCallback(options.callbackData, n) != RNS_CONTINUE)
            return RNS_INTERRUPTED;
        place(n, &result);
        for (k = 1; k <= steps; k++) {
            if (options.interruptCallback && options.interruptCallback(options.callbackData)) {
                if (options.errorCallback)
                    options.errorCallback(options.callbackData, RNS_NO_ERROR, "interrupted");
                return RNS_INTERRUPTED;
            }
            if (options.nestingProgressCallback)
                options.nestingProgressCallback(options.callbackData, n, (double)k / steps, k, 1, &result);
        }
        if (result.numPlaced > 0)
            nests.count++;
        if (options.endSearchCallback && options.endSearchCallback(options.callbackData, n, 1, &result) != RNS_CONTINUE)
            return RNS_INTERRUPTED;
    }
    return RNS_OK;
}
