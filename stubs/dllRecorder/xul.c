/* Stand-in for xul.dll, the browser engine's library that the recorder loads (Data/Resources/xul.dll) before
 * dllRecorder.dll: the engine is not rebuilt, and nothing here calls into it, so the library is empty. */
