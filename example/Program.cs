// Writes a GD3 tag block made from the command line's fields to a file.
if (args.Length == 0)
{
    System.Console.Error.WriteLine("usage: OUT.gd3 [TrackName] [TrackNameJ] [GameName] [GameNameJ] [SystemName] [SystemNameJ] [Composer] [ComposerJ] [Converted] [VGMBy] [Notes]");
    // A nonzero exit code reports the missing output path.
    return 1;
}
// Fields missing from the command line are set to empty strings rather than left unset.
string Arg(int i) => i < args.Length ? args[i] : "";

Vgm.GD3 gd3 = new Vgm.GD3();
gd3.TrackName = Arg(1);
gd3.TrackNameJ = Arg(2);
gd3.GameName = Arg(3);
gd3.GameNameJ = Arg(4);
gd3.SystemName = Arg(5);
gd3.SystemNameJ = Arg(6);
gd3.Composer = Arg(7);
gd3.ComposerJ = Arg(8);
gd3.Converted = Arg(9);
gd3.VGMBy = Arg(10);
gd3.Notes = Arg(11);

byte[] block = gd3.make();
// The first argument is the output path; an existing file there is overwritten.
System.IO.File.WriteAllBytes(args[0], block);
System.Console.WriteLine("Wrote " + block.Length + " bytes to " + args[0]);
return 0;
