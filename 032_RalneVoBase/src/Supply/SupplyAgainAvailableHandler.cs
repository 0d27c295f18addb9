/*
 * Delegate type for handlers that receive a sender and a SupplyAgainAvailableEventArgs payload.
 */
namespace RalneVo.Base.Supply {
	public delegate void SupplyAgainAvailableHandler (object sender, SupplyAgainAvailableEventArgs saaEA);
}
