using System;
using JallaLio.Flipchart;

namespace JallaLio.Example
{
    /// <summary>
    /// Parses a flipchart node file (.in) and prints its node tree.
    /// Usage: JallaLio.Example.exe NODEFILE
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: JallaLio.Example.exe NODEFILE");
                return 1;
            }

            AsNodeParser parser = AsNodeParser.Parse(args[0]);
            Console.Write(AsCommon.ToString(parser.AsNode, parser.NodeIdToTypeIdMap, 0));
            return 0;
        }
    }
}
