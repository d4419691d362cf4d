// The AppStylist's options file imports this namespace; none of its types are used by the code
// in the build, so only the namespace itself is declared here.
namespace Infragistics.Win.UltraWinPrintPreviewDialog
{
}
