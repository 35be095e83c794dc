// Stand-in for the Pps plug-in namespace: BannerHandle and GuiScale import it and use nothing of it.
namespace Pps
{
}
