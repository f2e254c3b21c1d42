// The game's localization namespace, named in CommonRewardMng's usings; none of its types is in this slice.
namespace st.Localization { }
