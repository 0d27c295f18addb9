using System.Collections.Generic;
using System.IO.Ports;

namespace Bratelix.FlashMotors.v2
{
    /// <summary>
    /// Loaded by LoadParameters into MainModule.MainParameters. EnableSingleArea, SerialSimulation
    /// and MotorsType are read directly by the MotorsManager constructor and by MotionBench.
    /// </summary>
    public class MotorsParameters
    {
        // Parametri RTA
        // Setting linea seriale
        public int PortNumber;           // Numero della porta seriale
        public int BaudRate;             // Velocità di comunicazione (valori standard: 4800 ... 128k bit/sec)
        public Parity Parity;            // Parity check (valori:  0 - None, 1 - Odd, 2 - Even)
        public int DataBits;             // Numero di bit per ogni carattere
        public StopBits StopBits;         // Tipo di bit di stop
        public int ResponseTime;         // Tempo in millisecondi dopo il quale è considerato errore di comunicazione
        public int PauseTime;            // Tempo in millisecondi tra una trasmissione e la successiva: lasciare 0 se si ha RTS gestito da hardware
        public int RetryCount;           // Numero di tentativi prima di ritornare errore

        // Risoluzione - Allarme
        public double ResolutionCupsWarning;   // Segnalazione di errore per impostazioni risoluzioni superiori al valore di questa proprietà
        public double ResolutionCupsTollOk;    // Valore numerico entro il quale è accettata la risoluzione impostata

        // Parametri Utente
        public string ProductVersion;        // Versione Software
        /// <summary>
        /// True sets NUMSEMIAREE to 1. MotionBench then routes rails at or above SARails into the
        /// semi-area 1 list.
        /// </summary>
        public bool EnableSingleArea;        // Abilitazione Utilizzo Singola Area. VERO se macchina slegata Fulcrum. FALSO se almeno 1 fascio è collegato con Fulcrum
        /// <summary>
        /// When true, MotorsManager skips opening the serial port.
        /// </summary>
        public bool SerialSimulation;        // Simulazione di motori attivata
        public bool EnableSlacksRecovery;    // Consente di definire slitte possonti ad una quota inferire senza dover attivare il sensore
        public bool PositiveSlacks;          // Verso del recupero slitte
        public double VelMovCups;               // Velocità dei motori delle ventose in movimenti di lavoro
        public double VelMovRapCups;            // Velocità dei motori delle ventose in movimenti a vuoto
        public int ConnectedRails;           // Indica quanti fasci sono collegati tra loro con Fulcrum
        public double AccCups;                    // accelerazione motori delle ventose
        public double ResolutionRails;           // risoluzione dei motori delle travi (rapporto tra impulsi del Motore e slitta)
        public double CupsPositiveLimit;         // quota massima del piano
        public double CupsNegativeLimit;         // quota minima del piano

        public double VelMovRail;          // velocità di lavoro
        public double VelMovRapRail;       // velocità di posizionamento
        public double RecuperoGioco;
        public double AccRail;            // accelerazione  motori delle travi

        public double RailPositiveLimitLh;
        public double RailNegativeLimitLh;
        public double RailPositiveLimitRh;
        public double RailNegativeLimitRh;

        public double VelSetPointCups;    // velocità del setpoint di prelievo
        public double VelSetPointRails;   // velocità di posizionamento a setpoint delle travi

        public bool PositiveSetPointCups;     // verso di spostamento delle ventose dal fisso per la quota di setpoint
        public bool PositiveSetPointRailLh;      // verso di spostamento delle travi professionali
        public bool PositiveSetPointRailRh;      // verso di spostamento delle travi professionali
        public double OffsetLhSetPoint;         // quota di P0 dalla Synchro fissa, trave professionale sinistra
        public double OffsetRhSetpoint;          // quota di P0 dalla Synchro fissa, trave professionale destra
        public double HomingLhSetPoint;          // dovuto a plastiche morbide, manca millimetrature CAD
        public double HomingRhSetpoint;          // dovuto a plastiche morbide, manca millimetrature CAD
        public double OffsetBaseHook;           // Differenza tra Height e Quota di A0 direttamente direttamente sulle ventose in corrsipondenza degli uncini Fulcrum

        public double OffsetCupsSetPoint;

        // Motori attivi
        public int MotorsType;              // 0 -> clsRTA, 1 -> RTAPlusL

        // Parametri RTAPlusL
        public int PlusLWindow;             // Finestra che deve contenere l'errore di posizionamento

        // Parametri MaxStroke
        public double PodResearchFeed;    // Avanzamento durante il ricerca fulcrum
        public double BeltCheckFeed;      // Avanzamento durante il controllo delle cinghie
        public double GoBackFeed;         // Avanzamento durante il ritorno a causa di un controllo non superato
        public double SensorResearchFeed; // Avanzamento durante la ricerca con il sensore
        public double ComingBack;         // Numero di impulsi di ritorno in corrispondenza della prima fulcrum
        public double CupsQuantityPresent;// Quantita' di ventose Presenti

        // Parametri RTAPlusL
        public List<double> CupsResolution;                  // Risoluzione delle singole ventose
        /// <summary>
        /// These lists have no initializer. They stay null until the loader assigns them.
        /// </summary>
        public List<double> CupsPositionFinalReference;      // dove si ferma l'ultima ventosa prima del finecorsa
        public List<double> CupsHoming;                      // Valore che indica quanto deve essere MESSO DENTRO IL COMANDO DEL FULCRUM per impostare lo 0 del raggio
        public List<List<double>> CupsOffset;                // Offset che si ha tra lo zero setpoint e la battuta di homing
        public List<List<double>> SetPointOffsets;           // Offset che si ha tra lo zero setpoint e quello di homing supero quello dello zero ferro
    }
}
