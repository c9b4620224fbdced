/*
 * Checks how DataXY reads and writes measured curves, and how Common and LogFile format and log.
 * TempFile writes each case to a temporary file. The cases are read back through the FileInfo
 * constructor, the static column-count ReadFromFile and the instance ReadFromFile. Together they
 * cover separators, decimal commas, column counts and files held open elsewhere.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NORRONEX.Solvitra;
using ParamSeeker;
using Xunit;

public class DataXYTests
{
    static string TempFile(string text)
    {
        // GetTempFileName creates an empty file, and the text then replaces its contents.
        string name = Path.GetTempFileName();
        File.WriteAllText(name, text);
        return name;
    }

    [Fact]
    public void CommaFileLoadsAsPanelICLoadsIt()
    {
        // A comma separates the columns here, so the point is the only decimal mark; DeltaX 1 is
        // the even x step.
        DataXY data = new DataXY(new FileInfo(TempFile("0,0\n1,2.5\n2,4\n")));
        Assert.Equal(new List<double> { 0, 1, 2 }, data.x);
        Assert.Equal(new List<double> { 0, 2.5, 4 }, data.y);
        Assert.Equal(1, data.DeltaX);
        Assert.Equal(2, data.Xmax);
    }

    [Fact]
    public void TenthMinuteStepsCountAsEquidistant()
    {
        DataXY data = new DataXY(new FileInfo(TempFile("0,0\n0.1,1\n0.2,2\n0.3,3\n0.4,4\n")));
        // Steps of 0.1 are not exact in binary, so DeltaX is compared to nine decimals and the
        // steps still count as equal.
        Assert.Equal(0.1, data.DeltaX, 9);
    }

    [Theory]
    [InlineData("1;2,5\n3;4\n")]
    [InlineData("1\t2,5\n3\t4\n")]
    [InlineData("1 2.5\n3 4\n")]
    public void TwoColumnReaderTakesEachSeparatorAndDecimalComma(string text)
    {
        // With a semicolon or a tab, a comma is a decimal mark and "2,5" reads as 2.5; with a
        // space, the point is used.
        List<DataXY> sets = DataXY.ReadFromFile(TempFile(text), 2);
        Assert.Single(sets);
        Assert.Equal(new List<double> { 1, 3 }, sets[0].x);
        Assert.Equal(new List<double> { 2.5, 4 }, sets[0].y);
    }

    [Fact]
    public void ThreeColumnWriterReadsBack()
    {
        // Set 0 pairs column one with column three. Set 1 takes column two as x, and its y stays
        // at the first row's 100 in both rows.
        List<DataXY> sets = DataXY.ReadFromFile(TempFile("0;0;100\n0,01;-0,002;150\n"), 3);
        Assert.Equal(new List<double> { 0, 0.01 }, sets[0].x);
        Assert.Equal(new List<double> { 100, 150 }, sets[0].y);
        Assert.Equal(new List<double> { 0, -0.002 }, sets[1].x);
        Assert.Equal(new List<double> { 100, 100 }, sets[1].y);

        string name = Path.GetTempFileName();
        DataXY.WriteToFile(name, sets, 3);
        List<DataXY> back = DataXY.ReadFromFile(name, 3);
        Assert.Equal(sets[0].x, back[0].x);
        Assert.Equal(sets[0].y, back[0].y);
        Assert.Equal(sets[1].x, back[1].x);
    }

    [Fact]
    public void LineWithOneNumberFails()
    {
        // Both readers throw the base Exception: one for a row with a single number, the other for
        // a value that is not a number.
        Assert.Throws<Exception>(() => DataXY.ReadFromFile(TempFile("1;2\n3\n"), 2));
        Assert.Throws<Exception>(() => new DataXY().ReadFromFile(TempFile("1;2\n3;x\n")));
    }

    [Fact]
    public void FilesAnotherProgramHoldsOpenStillLoad()
    {
        string comma = TempFile("0,0\n1,2\n"), tab = TempFile("0\t0\n1\t2\n");
        // Other streams hold both files open with FileShare.Read; the loaders must still open and
        // read them.
        using (new FileStream(comma, FileMode.Open, FileAccess.Read, FileShare.Read))
        using (new FileStream(tab, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            Assert.Equal(2, new DataXY(new FileInfo(comma)).Count);
            Assert.Equal(2, DataXY.ReadFromFile(tab, 2)[0].Count);
        }
    }

    [Fact]
    public void LogFileHoldsEveryLineWhileItIsOpen()
    {
        string name = Path.GetTempFileName();
        // The LogFile is not closed, so the line must already be on disk and readable while the
        // file is open.
        new LogFile(name).WriteLine("first");
        using (StreamReader reader = new StreamReader(new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            Assert.Equal("first", reader.ReadLine());
    }

    [Fact]
    public void DoubleToStringKeepsSixDigitsAndUsesExponentAtTheEnds()
    {
        // Six significant digits: 5555.5555555 rounds to 5555.56, and -123456789 becomes
        // -1.23457E+08.
        Assert.Equal("100.001", Common.DoubleToString(100.001));
        Assert.Equal("5555.56", Common.DoubleToString(5555.5555555));
        Assert.Equal("-1.23457E+08", Common.DoubleToString(-123456789));
        Assert.Equal("1.23457E-16", Common.DoubleToString(1.23456789e-16));
    }
}
