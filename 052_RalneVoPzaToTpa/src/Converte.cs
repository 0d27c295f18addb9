namespace RalneVo.PzaToTpa
{
    /// <summary>
    /// Entry of the PZA converter: the piece being converted. The PZA reader and the program
    /// writer are not in the tree.
    /// </summary>
    public class Converte
    {
        public FILE_PZA PzaFile;
    }
}
