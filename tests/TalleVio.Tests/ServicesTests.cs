using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using TalleVio.Interfacce;
using Xamarin.Forms;
using Xunit;

namespace TalleVio.Tests
{
    /// <summary>
    /// The remote services through the Droid Service* classes, on the stand-ins in
    /// stubs/WebServices (data folders built here) and stubs/GooglePlaces.
    /// </summary>
    public class ServicesTests : IDisposable
    {
        /// <summary>
        /// A GUID makes the root unique to each test instance, so one test's data does not reach
        /// another; Dispose deletes the root recursively.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "tallevio-ws-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Lazy and static, so the server starts on first use and is shared by both Places tests.
        /// The search path is appended to the base address Start returns.
        /// </summary>
        static readonly Lazy<string> places = new Lazy<string>(() =>
        {
            string file = Path.Combine(Path.GetTempPath(), "tallevio-places-" + Guid.NewGuid().ToString("N") + ".json");
            File.WriteAllText(file, "[{\"name\":\"Duomo\",\"formatted_address\":\"Piazza del Duomo, Milano\",\"lat\":45.4641,\"lng\":9.1919}]");
            return GooglePlaces.PlacesServer.Start(0, file) + "maps/api/place/textsearch/json";
        });

        public ServicesTests()
        {
            HostFixture.Start();
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        static T Svc<T>() where T : class
        {
            return DependencyService.Get<T>();
        }

        /// <summary>
        /// A service folder (file:// URL) with the given files (path, text).
        /// </summary>
        string Url(string service, params string[] files)
        {
            string dir = Path.Combine(root, service);
            Directory.CreateDirectory(dir);
            for (int i = 0; i < files.Length; i += 2)
            {
                string path = Path.Combine(dir, files[i]);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, files[i + 1]);
            }
            return new Uri(dir + "/").AbsoluteUri;
        }

        [Fact]
        public void Licence_server_refuses_the_key()
        {
            // Against an empty key folder the licence check throws, with the method name in the
            // message.
            Exception e = Assert.ThrowsAny<Exception>(() => Svc<IService>().KeyVers(Url("key"), "TalleVio", "LIC-1", "imei-1", "2.4.1", "note"));
            Assert.Contains("[KeyVers]:", e.Message);
        }

        [Fact]
        public void Licence_refusals_blocked_device_no_free_or_found_licence()
        {
            // With no licence data every query gives its negative answer: the device reads as
            // blocked, the licence checks are false and the lookups return an empty string.
            IService s = Svc<IService>();
            string url = Url("key");
            Assert.True(s.VerificaBloccoLicenza(url, "TalleVio", "imei-1"));
            Assert.False(s.ExistLicenzaPerClienteLibera(url, "TalleVio", "D01"));
            Assert.Equal("", s.FindLicenzaClienteFromUniqueId(url, "TalleVio", "D01", "imei-1"));
            Assert.Equal("", s.FindLicenzePerClienteFromCodiceClienteConUniqueId(url, "TalleVio", "D01", "C1", "imei-1"));
            Assert.False(s.VerificaCodiceDitta(url, "D01"));
        }

        [Fact]
        public void Account_utilities()
        {
            IService s = Svc<IService>();
            // The version file is named after the app and ends with a newline, which the returned
            // version does not include.
            string url = Url("key", "versioni/TalleVio.txt", "2.4.1\n",
                             "stampanti.json", "[{\"CODICE\":\"ZQ\",\"descrizione\":\"Zebra ZQ\",\"init_code\":\"1B 40\",\"final_code\":\"0c-0D\"}]");
            Assert.Equal("2.4.1", s.GetVersioneApp(url, "TalleVio", "imei-1"));
            // Date and time come from the same clock as the test's; the range allows one minute of
            // lag.
            Assert.Equal(DateTime.Now.ToString("dd/MM/yyyy"), s.GetSystemDate(url));
            Assert.InRange(s.GetSystemDataOra(url), DateTime.Now.AddMinutes(-1), DateTime.Now);

            // The printer codes are hex strings parsed to bytes. Space and dash separators both
            // work, and hex digit case does not matter.
            var stampante = Assert.Single(s.GetStampantiBluetooth(url));
            Assert.Equal(("ZQ", "Zebra ZQ"), (stampante.codice, stampante.descrizione));
            Assert.Equal(new byte[] { 0x1B, 0x40 }, stampante.init_code);
            Assert.Equal(new byte[] { 0x0C, 0x0D }, stampante.final_code);

            // The last argument is the byte count and matches the array length here; a mismatch
            // fails, as the backup-length row shows.
            s.SendBackup(url, "TalleVio", "imei-1", "bk.zip", new byte[] { 1, 2, 3 }, 3);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(root, "key", "backup", "TalleVio", "imei-1", "bk.zip")));
            s.SendEmail(url, "TalleVio", "imei-1", "uff@example.it", "Ordine", "Testo");
            // Each mail becomes one file in outbox, with the headers first and the body after the
            // blank CRLF line.
            string mail = File.ReadAllText(Assert.Single(Directory.GetFiles(Path.Combine(root, "key", "outbox"))));
            Assert.Contains("To: uff@example.it", mail);
            Assert.EndsWith("\r\n\r\nTesto", mail);
        }

        [Theory]
        [InlineData("backup-length", "[SendBackup]--> ")]
        [InlineData("mail-recipient", "[SendEmail]--> ")]
        public void Backup_and_mail_errors_become_exceptions(string caso, string messaggio)
        {
            // A count of 5 for three bytes, or a recipient that is not an address, throws with the
            // method's prefix, and no backup folder is left behind.
            IService s = Svc<IService>();
            string url = Url("key");
            Exception e = Assert.ThrowsAny<Exception>(() =>
            {
                if (caso == "mail-recipient")
                    s.SendEmail(url, "TalleVio", "imei-1", "nessuno", "Ordine", "Testo");
                else
                    s.SendBackup(url, "TalleVio", "imei-1", "bk.zip", new byte[] { 1, 2, 3 }, 5);
            });
            Assert.Contains(messaggio, e.Message);
            Assert.False(Directory.Exists(Path.Combine(root, "key", "backup")));
        }

        [Fact]
        public void Configuration_downloads()
        {
            IService s = Svc<IService>();
            // Configurations live in a subfolder named after the key, one JSON file per kind.
            string url = Url("config",
                "k1+Q==/configurazioni.json", "[{\"Configurazioni\":[{\"Chiave\":\"IVA\",\"Valore\":\"22\"},{\"Chiave\":\"LISTINO\",\"Valore\":\"L1\"}]}]",
                "k1+Q==/docanaconfig.json", "[{\"TipoDocumento\":\"FT\",\"CodiceDocumento\":\"FT01\",\"Stampa\":true,\"StampaNumeroCopie\":2}]",
                "k1+Q==/reportconfig.json", "[{\"CodiceReport\":\"R1\",\"Obbligatorio\":true}]",
                "k1+Q==/funzionireportconfig.json", "[{\"CodiceFunzione\":\"INC\",\"NumeroCopie\":3}]",
                "k1+Q==/configurazionisudocumentijson.json", "[{\"TipoDocumento\":\"FT\",\"json\":\"{}\"}]");
            bool e1, e2, e3, e4;
            // The user argument is stamped onto each downloaded item as utente.
            Assert.Equal(new[] { "u|IVA=22", "u|LISTINO=L1" }, s.DownloadConfigurazioni(url, "k1+Q==", "u").Select(c => c.utente + "|" + c.Chiave + "=" + c.Valore));
            var doc = Assert.Single(s.DownloadDocanaConfig(url, "k1+Q==", "u", out e1));
            Assert.Equal(("u", "FT01", true, 2), (doc.utente, doc.CodiceDocumento, doc.Stampa, doc.StampaNumeroCopie));
            Assert.True(Assert.Single(s.DownloadReportConfig(url, "k1+Q==", "u", out e2)).Obbligatorio);
            Assert.Equal(3, Assert.Single(s.DownloadFunzioniReportConfig(url, "k1+Q==", "u", out e3)).NumeroCopie);
            Assert.Equal("{}", Assert.Single(s.DownloadConfigurazioniSuDocumentiJson(url, "k1+Q==", "u", out e4)).Json);
            // The out flags report errors and stay false when every download succeeds.
            Assert.False(e1 || e2 || e3 || e4);
        }

        [Fact]
        public void Unknown_key_gives_empty_configurations_but_null_and_error_flag_elsewhere()
        {
            IService s = Svc<IService>();
            string url = Url("config");
            bool e1, e2, e3, e4;
            // For an unknown key the plain configuration list comes back empty, while the other
            // four return null and raise their flag; callers of those four have to check the flag
            // or the null.
            Assert.Empty(s.DownloadConfigurazioni(url, "altra", "u"));
            Assert.Null(s.DownloadDocanaConfig(url, "altra", "u", out e1));
            Assert.Null(s.DownloadReportConfig(url, "altra", "u", out e2));
            Assert.Null(s.DownloadFunzioniReportConfig(url, "altra", "u", out e3));
            Assert.Null(s.DownloadConfigurazioniSuDocumentiJson(url, "altra", "u", out e4));
            Assert.True(e1 && e2 && e3 && e4);
        }

        [Fact]
        public void Demo_companies()
        {
            IService s = Svc<IService>();
            // The company list is returned as XML text; each company's data and image zips come
            // back as their raw bytes.
            string url = Url("zs", "demo/ditte.xml", "<DITTE><DITTA>DEMO1</DITTA></DITTE>", "demo/DEMO1/dati.zip", "DATI", "demo/DEMO1/immagini.zip", "IMG");
            Assert.Equal("<DITTE><DITTA>DEMO1</DITTA></DITTE>", s.GetDitteDemo(url));
            Assert.Equal("DATI"u8.ToArray(), s.GetBytesDatiDittaDemo(url, "DEMO1"));
            Assert.Equal("IMG"u8.ToArray(), s.GetBytesImmaginiDittaDemo(url, "DEMO1"));
        }

        [Fact]
        public void Xml_configurations()
        {
            // The query file is per company, while the other three are per company and user. Their
            // paths hold no part for the mail argument.
            string url = Url("zs", "ditte/D01/QuerySchede.xml", "<Q/>", "ditte/D01/mario/ConfAnagrafe.xml", "<A/>",
                             "ditte/D01/mario/ConfVisite.xml", "<V/>", "ditte/D01/mario/ConfigurazioneSchede.xml", "<S/>");
            Assert.Equal("<A/>", Svc<IServiceConfAnagrafe>().GetConfAnagrafeXML(url, "D01", "mario", "m@example.it"));
            Assert.Equal("<V/>", Svc<IServiceConfVisite>().GetConfVisiteXML(url, "D01", "mario", "m@example.it"));
            Assert.Equal("<Q/>", Svc<IServiceSchedeQuery>().GetQuerySchedeXML(url, "D01"));
            Assert.Equal("<S/>", Svc<IServiceSchedeQuery>().GetConfigurazioneSchedeXML(url, "D01", "mario", "m@example.it"));
        }

        [Fact]
        public void Print_templates()
        {
            IServiceStampe s = Svc<IServiceStampe>();
            string url = Url("zs", "stampe/MODULI.xml", "<M/>", "stampe/REPORT.xml", "<R/>", "stampe/ARCHIVI.xml", "<A/>", "stampe/REPORT_ARCHIVI.xml", "<RA/>",
                             "stampe/files/ft.rpt", "FT", "stampe_pers/D01/REPORT/inc.rpt", "INC");
            // A print file's version is its last write time formatted yyyyMMddHHmmss, so the time
            // is fixed before reading it.
            File.SetLastWriteTime(Path.Combine(root, "zs", "stampe", "files", "ft.rpt"), new DateTime(2024, 3, 5, 10, 20, 30));
            Assert.Equal(new[] { "<M/>", "<R/>", "<A/>", "<RA/>" }, new[] { s.GetModuliXML(url), s.GetReportXML(url), s.GetArchiviXML(url), s.GetReportArchiviXML(url) });
            Assert.Equal("FT"u8.ToArray(), s.GetBytesFileStampe(url, "ft.rpt"));
            Assert.Equal("20240305102030", s.GetVersionFilesStampe(url, "ft.rpt"));
            // Custom reports are listed from stampe_pers/<company>/<type> as XML entries that
            // carry the type and the file name.
            Assert.Contains("Tipo=\"REPORT\" FileName=\"inc.rpt\"", s.GetModuliReportPersonalizzatiXML(url, "D01"));
            Assert.Equal("INC"u8.ToArray(), s.GetBytesFileStampePersonalizzate(url, "D01", "inc.rpt", "REPORT"));
        }

        [Theory]
        [InlineData("FATTURE")]
        public void Unknown_custom_print_type_fails(string tipo)
        {
            // Only the REPORT type folder exists here, and asking for another type throws with the
            // reader's prefix.
            string url = Url("zs", "stampe_pers/D01/REPORT/inc.rpt", "INC");
            Exception e = Assert.ThrowsAny<Exception>(() => Svc<IServiceStampe>().GetBytesFileStampePersonalizzate(url, "D01", "inc.rpt", tipo));
            Assert.Contains("[ServizioZIStampe.ReadByteStampePersonalizzateFiles]-->", e.Message);
        }

        [Fact]
        public async Task Geolocation()
        {
            IServiceGeolocStore g = Svc<IServiceGeolocStore>();
            string url = Url("zs");
            // Coordinates are kept per address. An unknown address gives "". Coordinates stored by
            // one user are returned to another, joined with ';'.
            Assert.Equal("", g.GetCoordinateStore(url, "D01", "mario", "m@example.it", "Via Roma 1, Milano"));
            g.SetCoordinateStoreCloud(url, "D01", "mario", "m@example.it", "Via Roma 1, Milano", "45,4642", "9,19");
            Assert.Equal("45,4642;9,19", g.GetCoordinateStore(url, "D01", "luigi", "l@example.it", "Via Roma 1, Milano"));

            // Setting the variable before the call points the lookup at the local server. The one
            // place in the file comes back as lat,lng with dot decimals.
            Environment.SetEnvironmentVariable("TALLEVIO_PLACES_URL", places.Value);
            Assert.Equal("45.4641,9.1919", await Svc<IService>().GetLocationGeometry("piazza duomo milano"));
        }

        [Fact]
        public async Task Places_zero_results_fails()
        {
            Environment.SetEnvironmentVariable("TALLEVIO_PLACES_URL", places.Value);
            // A query for which the local server finds no place surfaces the ZERO_RESULTS status
            // in the exception.
            Exception e = await Assert.ThrowsAnyAsync<Exception>(() => Svc<IService>().GetLocationGeometry("Colosseo, Roma"));
            Assert.Contains("ZERO_RESULTS", e.Message);
        }

        [Fact]
        public void Monitor_export_returns_server_time()
        {
            string url = Url("zs");
            DateTime prima = DateTime.Now;
            // The XML is written unchanged as one file under monitor/<company>/<user>. The
            // returned server time must fall between the two clock readings.
            DateTime ora = Svc<IServiceMonitor>().ExportDocumentMonitor(url, "D01", "mario", "m@example.it", "imei-1", "<DOC n=\"7\"/>");
            Assert.InRange(ora, prima, DateTime.Now);
            Assert.Equal("<DOC n=\"7\"/>", File.ReadAllText(Assert.Single(Directory.GetFiles(Path.Combine(root, "zs", "monitor", "D01", "mario")))));
        }

        [Fact]
        public void Erp_data_exchange()
        {
            IServiceGestionale g = Svc<IServiceGestionale>();
            // Class data is read from a file named after the class in the device folder, and
            // picking data from picking/<number>.
            string url = Url("rw", "DEV1/ARTICOLI.xml", "<ARTICOLI/>", "DEV1/picking/12/RIGHE.xml", "<RIGHE/>");
            Assert.Equal("<ARTICOLI/>", g.GetContentClass(url, "DEV1", "ARTICOLI", new List<string> { "X" }));
            Assert.Equal("<RIGHE/>", g.GetContentClassOfPicking(url, "DEV1", 12m, "RIGHE", null));
            // The XML to import is written as one ORDINE_*.xml file in the device's import folder,
            // and the call returns true.
            Assert.True(g.InsertToImport(url, "DEV1", "ORDINE", "<ORDINE n=\"1\"/>"));
            Assert.Equal("<ORDINE n=\"1\"/>", File.ReadAllText(Assert.Single(Directory.GetFiles(Path.Combine(root, "rw", "DEV1", "import"), "ORDINE_*.xml"))));
        }

        [Fact]
        public void InsertToImport_fails_on_server_and_transport_errors()
        {
            IServiceGestionale g = Svc<IServiceGestionale>();
            string url = Url("rw", "DEV1/ARTICOLI.xml", "<ARTICOLI/>");
            // An unknown device throws with the service's text and gets no folder. A base URL
            // whose folder does not exist fails in transport, with the writer's prefix.
            Assert.Contains("Dispositivo sconosciuto: DEV9", Assert.ThrowsAny<Exception>(() => g.InsertToImport(url, "DEV9", "ORDINE", "<ORDINE/>")).Message);
            Assert.False(Directory.Exists(Path.Combine(root, "rw", "DEV9")));
            Exception e = Assert.ThrowsAny<Exception>(() => g.InsertToImport(new Uri(Path.Combine(root, "nessuno") + "/").AbsoluteUri, "DEV1", "ORDINE", "<ORDINE/>"));
            Assert.Contains("[ServizioZIReadWriteInterface.WriteXMLToImport]--> ", e.Message);
        }

        [Theory]
        [InlineData("versione", "[GetVersioneApp]:Applicativo sconosciuto")]
        [InlineData("stampanti", "[GetStampantiBluetooth]:Elenco stampanti")]
        [InlineData("anagrafe", "[ServizioZIConfAnagrafe.ReadConfAnagrafeXML]--> Dati non trovati")]
        [InlineData("demo", "[ServizioZIDitteDemo.ReadByteDittaDemoDati]--> File non trovato")]
        [InlineData("moduli", "[ServizioZIStampe.ReadXMLModuli]--> Dati non trovati")]
        [InlineData("monitor", "[ServizioZIMonitor.PutDocumentMonitor]--> XML non valido")]
        [InlineData("classe", "[ServizioZIReadWriteInterface.ReadPkTest]--> Dati non trovati")]
        [InlineData("picking", "[ServizioZIReadWriteInterface.ReadContentClassOfPickingXML]--> RIGHE Dati non trovati")]
        public void Service_error_text_becomes_exception_with_method_prefix(string caso, string messaggio)
        {
            // Against the empty folder each call hits missing data or invalid input; the monitor
            // row sends the truncated XML "<DOC". The expected message carries the service's error
            // text after the method prefix.
            string url = Url("dati");
            Action chiamata = caso switch
            {
                "versione" => () => Svc<IService>().GetVersioneApp(url, "Altra", "imei-1"),
                "stampanti" => () => Svc<IService>().GetStampantiBluetooth(url),
                "anagrafe" => () => Svc<IServiceConfAnagrafe>().GetConfAnagrafeXML(url, "D01", "mario", "m@example.it"),
                "demo" => () => Svc<IService>().GetBytesDatiDittaDemo(url, "DEMO9"),
                "moduli" => () => Svc<IServiceStampe>().GetModuliXML(url),
                "monitor" => () => Svc<IServiceMonitor>().ExportDocumentMonitor(url, "D01", "mario", "m@example.it", "imei-1", "<DOC"),
                "classe" => () => Svc<IServiceGestionale>().GetContentClass(url, "DEV1", "ARTICOLI", null),
                _ => () => Svc<IServiceGestionale>().GetContentClassOfPicking(url, "DEV1", 12m, "RIGHE", null),
            };
            Assert.Contains(messaggio, Assert.ThrowsAny<Exception>(chiamata).Message);
        }
    }
}
