namespace Bratelix.Algoritmic.v2
{
    /// <summary>
    /// Pod arrays hold four slots, indexed by pod; PodsNumber and podID values above that have no
    /// slot.
    /// </summary>
    public class clBenchPositions
    {
        public int IpcCommand ;				// variable usada para controlar o estagio de execução da configuração
        public double[] PosYPod = new double[4] ;			// Coordenada Y dos pods
        public double PositionX ;				// Coordenada X do rail
        public double[] DimensionXPod = new double[4] ;// Dimensão em X da chapa do pod
        public double[] DimensionYPod = new double[4] ;// Dimensão em Y da chapa do pod
        public int PodsNumber ;				// número de pods
        public double DimensionXRail ;			// Dimensão em X do rail
        public double TotalXDimension ;			// Dimensão total em X da máquina
        public double[] DimXbasePod = new double[4] ;  // Correção em X da base
        public double[] DimYbasePod = new double[4] ;	// Correção em Y da base
        public double[] RotationPod = new double[4] ;	// Rotação do pod
        /// <summary>
        /// Pod travel in Y is bounded per pod by limitYNeg and limitYPos, while the X limits are
        /// shared by all pods.
        /// </summary>
        public double[] limitYNeg = new double[4] ;	// Limite em Y do pod
        public double[] limitYPos = new double[4] ;	// Limite em Y do pod
        public double limitXNeg ; 			// limite em X do pod
        public double limitXPos ; 			// limite em X do pod
        public int[] podID = new int[4] ;		// ID do pod

        public clBenchPositions( )
        {

        }
    }
}
