// Stand-in for Unity's SystemLanguage, written from the game's data: the languages it names, and Unknown.
namespace UnityEngine {
    public enum SystemLanguage { English, Korean, Japanese, Chinese, French, German, Spanish, Russian, Unknown }
}
