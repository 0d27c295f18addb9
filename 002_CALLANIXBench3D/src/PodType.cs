/*
 * Declares an enum with three pod kinds: single, double and clamp.
 */
namespace CALLANIX.Bench3D;

public enum PodType
{
  SINGLE,
  DOUBLE,
  CLAMP
}
