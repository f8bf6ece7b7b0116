/* Stand-in for the parts of the Visual C++ runtime (msvcr90) that Module1 calls: operator new
   and operator delete, on malloc and free. Built as libmsvcr90.so by ./mono32. */
#include <stdlib.h>

void *new(unsigned int size)
{
    return malloc(size);
}

void delete(void *pointer)
{
    free(pointer);
}
