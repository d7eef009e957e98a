using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("SatsuMemo.Tests")]
