/* Source of pricing.dll, the PE test DLL of the engine tests (built once with
   x86_64-w64-mingw32-gcc -shared -s -nostdlib -o pricing.dll pricing.c -Wl,--entry=0). */
__declspec(dllexport) int PRICEIT(void *rec, short count) { return count; }
__declspec(dllexport) int Discount(int rate) { return rate / 2; }
