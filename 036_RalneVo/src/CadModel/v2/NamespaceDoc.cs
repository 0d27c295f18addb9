namespace RalneVo.CadModel.v2
{
	/// <summary>
	/// The <see cref="RalneVo.CadModel.v2" /> namespace contains all the designer,
	/// layout, and modifier classes that make up the 2d CAD engine used by
	/// the MultiDraw product.
	/// </summary>
	
	class NamespaceDoc
	{
	}
}
