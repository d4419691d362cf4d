/*
 * Extends IUltraCalcReference with BindReference, which takes another reference to bind to.
 */
namespace Infragistics.Win.CalcEngine
{
	public interface IUltraCalcExternalReference : IUltraCalcReference
	{
		void BindReference(IUltraCalcReference Reference);
	}
}
