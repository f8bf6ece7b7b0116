/* Stand-in for the part of D3DX (d3dx9) that Module1 calls: D3DXLoadMeshFromXA. The renderer is
   not here, so the mesh handle is only a block that holds the file's contents; the materials are
   counted from the .x text. Built as libd3dx9.so by ./mono32. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#if defined(__i386__)
#define WINAPI __attribute__((stdcall))
#else
#define WINAPI
#endif

#define E_FAIL ((int)0x80004005)
#define MATERIAL_SIZE 72 /* sizeof(D3DXMATERIAL) */

/* Counts the data objects of type Material: the word Material, unless it names a template. */
static unsigned int countMaterials(const char *text)
{
    unsigned int count = 0;
    const char *previous = "";
    size_t previousLength = 0;
    while (*text != '\0')
    {
        if (!isalnum((unsigned char)*text) && *text != '_')
        {
            text++;
            continue;
        }
        const char *word = text;
        while (isalnum((unsigned char)*text) || *text == '_')
        {
            text++;
        }
        size_t length = (size_t)(text - word);
        if (length == 8 && strncmp(word, "Material", 8) == 0 && !(previousLength == 8 && strncmp(previous, "template", 8) == 0))
        {
            count++;
        }
        previous = word;
        previousLength = length;
    }
    return count;
}

int WINAPI D3DXLoadMeshFromXA(const char *filename, unsigned int options, void *device, void **adjacency, void **materials, void **effectInstances, unsigned int *numMaterials, void **mesh)
{
    FILE *file = fopen(filename, "rb");
    if (file == NULL)
    {
        return E_FAIL;
    }
    fseek(file, 0, SEEK_END);
    long size = ftell(file);
    rewind(file);
    char *contents = malloc((size_t)size + 1);
    size_t read = fread(contents, 1, (size_t)size, file);
    fclose(file);
    contents[read] = '\0';

    unsigned int count = countMaterials(contents);
    if (materials != NULL)
    {
        *materials = calloc(count, MATERIAL_SIZE);
    }
    if (numMaterials != NULL)
    {
        *numMaterials = count;
    }
    if (mesh != NULL)
    {
        *mesh = contents;
    }
    return 0;
}
