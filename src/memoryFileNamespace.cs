namespace memoryFileNamespace
{
    // MemoryFile lives in the Tosmana namespace; this declaration only lets the files that say
    // "using memoryFileNamespace;" compile.
}
