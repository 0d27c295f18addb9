namespace RalneVo.Banco.v2
{
    /// <summary>
    /// A panel handed to the bench (BancoMod.AddPezzo). Its callers pass it on and read nothing
    /// of it, so it carries no members.
    /// </summary>
    public class Pezzo
    {
    }
}
