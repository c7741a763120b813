/*
 * Stand-in for sm32.dll, the native dictionary library that VDS.Dico's SM32Wrapper calls to turn
 * "@P<id>-<DICO>" keys into texts from the .DU8 dictionary files. Those files are the product's
 * own encoded text and are not decoded here: a dictionary is accepted and every key comes back
 * untranslated, as an empty text, which the wrapper's callers already handle.
 * Built as Dico/SM32.dll (the file the wrapper's LoadLibrary asks for), mapped with a Mono <dllmap>.
 */
int SM_API_addDicoMap(const char *name, const char *fullPath, const char *type, const char *lang)
{
    return 0;
}

void SM_API_translateBuffer(const char *rawData, char *text, int size, int upperFirst)
{
    if (size > 0) text[0] = 0;
}
