/*
 * Delegate type for handlers that receive a sender and a SupplyExhaustedEventArgs payload.
 */
namespace RalneVo.Base.Supply {
	public delegate void SupplyExhaustedHandler (object sender, SupplyExhaustedEventArgs seEA);
}
