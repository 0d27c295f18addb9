/*
 * Exception raised when two representations belong to different coordinate systems.
 */
using System;

namespace RalneVo.Base.VectorAlgebra
{
	public class CrossCoordinateSystemException : Exception {}
}
