/*
 * Checks BL_PagoFacil against the sample payment file pagofacil.txt, which sits next to the test
 * binaries, and against copies of it with single lines changed. Loading fills a file header, a
 * list of batches (each with a header, payments and a trailer) and a file trailer, and Limpiar
 * empties them. Other tests check that each record's ToString gives back its source line, that a
 * payment summary follows the current culture, that BL_Conversion reads cents, and that
 * DL_PagoFacil reads line by line.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using PagoFacil_Business_Layer;
using ValleRo;
using Xunit;

namespace PagoFacil.Tests
{
    public class PagoFacilTests
    {
        /// <summary>
        /// The tests rely on its 15-line layout: file header at 0, first batch header at 1, its two
        /// three-line payments at 2–7, its trailer at 8, and the file trailer at 14.
        /// </summary>
        private static readonly string Sample = Path.Combine(AppContext.BaseDirectory, "pagofacil.txt");

        /// <summary>
        /// Writes the given lines to a new temporary file and loads it, so a test can give Cargar a
        /// changed copy of the sample.
        /// </summary>
        private static BL_PagoFacil Load(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            BL_PagoFacil file = new BL_PagoFacil();
            file.Cargar(path);
            return file;
        }

        [Fact]
        public void Cargar_ReadsHeaderBatchesAndTrailer_AndLimpiarEmptiesThem()
        {
            BL_PagoFacil file = new BL_PagoFacil();
            file.Cargar(Sample);
            // Cargar has let go of the file, so it can be opened for sole use.
            using (new FileStream(Sample, FileMode.Open, FileAccess.Read, FileShare.None)) { }

            Assert.Equal("20240315", file.Cabecera_del_Archivo.Create_Date);
            Assert.Equal("ESTUDIO DE COBRANZAS SA", file.Cabecera_del_Archivo.Client_Name.Trim());
            Assert.Equal(2, file.Lotes.Count);
            // Lotes and Detalle hand back object, hence the casts.
            BL_BATCH first = (BL_BATCH)file.Lotes[0];
            BL_BATCH second = (BL_BATCH)file.Lotes[1];
            Assert.Equal(new[] { "00001", "00002" }, first.Detalle.Cast<BL_DET>().Select(d => d.Detalle_01_Inf_Det.Record_Sequence));
            Assert.Equal("000002", second.Cabecera_del_Lote.Batch_Number);
            BL_DET payment = (BL_DET)second.Detalle[0];
            Assert.Equal("000000000000000034567", payment.Detalle_01_Inf_Det.Account_Number);
            Assert.Equal("0000000099", payment.Detalle_01_Inf_Det.Amount);
            Assert.Equal("04470034567000000009920240301", payment.Detalle_02_Codigo_Barras.Bar_Code.Trim());
            Assert.Equal("000000000000099", payment.Detalle_03_Instrumentos_Pago.Amount);
            Assert.Equal("0000002", first.Cola_del_Lote.Batch_Payment_Count);
            Assert.Equal("000000262444", file.Cola_del_Archivo.File_Payment_Amount);

            file.Limpiar();
            // After Limpiar, the header and trailer render as empty text rather than null.
            Assert.Equal("", file.Cabecera_del_Archivo.ToString());
            Assert.Empty(file.Lotes);
            Assert.Equal("", file.Cola_del_Archivo.ToString());
        }

        [Fact]
        public void Cargar_KeepsHeaderAndTrailerOnlyWhenCoded1And9_AndEmptyFileLoadsNothing()
        {
            string[] lines = File.ReadAllLines(Sample);

            // If the header's first character is 0 instead of 1, the line is not kept as the
            // header, yet both batches and the trailer still load.
            BL_PagoFacil noHeader = Load(new[] { "0" + lines[0].Substring(1) }.Concat(lines.Skip(1)).ToArray());
            Assert.Equal("", noHeader.Cabecera_del_Archivo.ToString());
            Assert.Equal(2, noHeader.Lotes.Count);
            Assert.Equal(lines[14], noHeader.Cola_del_Archivo.ToString());

            BL_PagoFacil noTrailer = Load(lines.Take(14).Append("0" + lines[14].Substring(1)).ToArray());
            Assert.Equal(lines[0], noTrailer.Cabecera_del_Archivo.ToString());
            Assert.Equal("", noTrailer.Cola_del_Archivo.ToString());

            // A file with no lines gives an empty header and no batches.
            BL_PagoFacil empty = Load();
            Assert.Equal("", empty.Cabecera_del_Archivo.ToString());
            Assert.Empty(empty.Lotes);
        }

        [Fact]
        public void Records_GiveBackTheirLines()
        {
            string[] lines = File.ReadAllLines(Sample);
            BL_PagoFacil file = new BL_PagoFacil();
            file.Cargar(Sample);
            BL_BATCH batch = (BL_BATCH)file.Lotes[0];
            BL_DET payment = (BL_DET)batch.Detalle[0];

            // Expected and actual follow the same order: file header, batch header, the first
            // payment's three lines, batch trailer, file trailer.
            Assert.Equal(lines.Take(5).Append(lines[8]).Append(lines[14]), new object[]
            {
                file.Cabecera_del_Archivo, batch.Cabecera_del_Lote, payment.Detalle_01_Inf_Det,
                payment.Detalle_02_Codigo_Barras, payment.Detalle_03_Instrumentos_Pago, batch.Cola_del_Lote, file.Cola_del_Archivo,
            }.Select(record => record.ToString()));
        }

        [Fact]
        public void DET_ToString_SummarisesThePaymentUnderEsAR()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("es-AR");
            try
            {
                BL_PagoFacil file = new BL_PagoFacil();
                file.Cargar(Sample);
                // Under es-AR the date comes out as 15/3/2024 and the amount as 123,45, with a
                // decimal comma.
                Assert.Equal("00001: 12345 - 15/3/2024 $ 123,45", ((BL_BATCH)file.Lotes[0]).Detalle[0].ToString());
            }
            finally
            {
                // CurrentCulture belongs to the running thread, so it is put back even when the
                // assertion fails, and later tests on that thread keep their own culture.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Conversion_ReadsLastTwoDigitsAsCents_AndNeedsTwoCharacters()
        {
            BL_Conversion conversion = new BL_Conversion();
            // 250000, with its last two digits as cents, is 2500.00.
            Assert.Equal(2500.0, conversion.ConvertToDouble("0000250000"));
            // A one-character amount has no two digits to split off, so it throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => conversion.ConvertToDouble("5"));
        }

        [Fact]
        public void ReadFile_ReadsLineByLine_AndGivesNullAtTheEnd()
        {
            using (StreamReader reader = DL_PagoFacil.ReadFile(Sample))
            {
                // Fifteen reads give every line of the sample in order, and the sixteenth gives
                // null.
                string[] lines = Enumerable.Range(0, 15).Select(i => DL_PagoFacil.ReadLine(reader)).ToArray();
                Assert.Equal(File.ReadAllLines(Sample), lines);
                Assert.Null(DL_PagoFacil.ReadLine(reader));
            }
        }
    }
}
