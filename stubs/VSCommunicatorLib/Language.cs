// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>The program languages of the host. Some are named in several spellings; those share a value.</summary>
    public enum Language
    {
        en,
        English = en,
        Language_English = en,
        en_gb,
        de,
        Deutsch = de,
        nl,
        Nederlands = nl,
        nb,
        Norwegian = nb,
        da,
        LANGUAGE_DANISH = da,
        sv,
        Swedish = sv,
        fr,
        es_mx,
        fi,
        ja,
        Japanese = ja,
        it,
        pt_br,
        zh_hans,
        Chinese = zh_hans,
        PinYin
    }
}
