/*
 * A scripted browser for the end-to-end tests. Each instance has one HttpClient with its own
 * cookie jar, sends the previous page as Referer, and builds posts from the hidden __ fields and
 * form action of the last page. Each Abrir or Enviar replaces Html, Url and Bytes with the
 * response, so Texto, Menu and the next post read the last page fetched. Static helpers run SQL
 * against the site's database from src/web.config and encrypt management-link IDs with the keys in
 * src/Claves. Test parallelization is turned off for the assembly, so tests against the shared
 * site and database run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Un usuario con su navegador ante el sitio en marcha (GRSALAS_URL): guarda las cookies, envía el
/// User-Agent y devuelve en cada envío los campos ocultos del formulario.
/// </summary>
public class Navegador
{
    /// <summary>
    /// Four folders up from the test binaries, taken as the root that holds src.
    /// </summary>
    public static readonly String Raiz = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
    public readonly CookieContainer Cookies = new CookieContainer();
    private readonly HttpClient cliente;

    public String Html { get; private set; }
    public Uri Url { get; private set; }
    public Byte[] Bytes { get; private set; }

    public Navegador()
    {
        // The handler uses Cookies, so cookies added to that container, as Pestana does, are sent
        // with later requests.
        cliente = new HttpClient(new HttpClientHandler() { CookieContainer = Cookies });
        // Relative paths such as Login.aspx resolve against this base. It falls back to a local
        // address when GRSALAS_URL is unset.
        cliente.BaseAddress = new Uri(Environment.GetEnvironmentVariable("GRSALAS_URL") ?? "http://127.0.0.1:8080/");
        cliente.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (GRSalas.Tests)");
    }

    /// <summary>
    /// Otra pestaña del mismo navegador: comparte las cookies y, con ellas, la sesión.
    /// </summary>
    public Navegador Pestana()
    {
        Navegador pestana = new Navegador();
        // Adds the cookies held for the base address, among them the session cookie, to the new
        // tab's own container. Cookies set later in one tab are not added to the other.
        pestana.Cookies.Add(Cookies.GetCookies(cliente.BaseAddress));
        return pestana;
    }

    public Navegador Abrir(String ruta)
    {
        return Leer(new HttpRequestMessage(HttpMethod.Get, ruta));
    }

    public Navegador Enviar(params String[] nombresYValores)
    {
        return EnviarFichero(null, null, nombresYValores);
    }

    public Navegador EnviarFichero(String nombreFichero, Byte[] fichero, params String[] nombresYValores)
    {
        Dictionary<String, String> campos = new Dictionary<String, String>();
        // Needs a page loaded first, since a null Html makes Regex.Matches throw. Only hidden
        // inputs whose name starts with two underscores and whose attributes come in exactly this
        // order are picked up.
        foreach (Match oculto in Regex.Matches(Html, "<input type=\"hidden\" name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
        {
            campos[oculto.Groups[1].Value] = oculto.Groups[2].Value;
        }
        // Given pairs override hidden fields of the same name, such as __EVENTTARGET. An odd count
        // makes the last name read past the array and throw.
        for (int i = 0; i < nombresYValores.Length; i += 2)
        {
            campos[nombresYValores[i]] = nombresYValores[i + 1];
        }
        MultipartFormDataContent formulario = new MultipartFormDataContent();
        foreach (KeyValuePair<String, String> campo in campos)
        {
            formulario.Add(new StringContent(campo.Value), campo.Key);
        }
        if (nombreFichero != null)
        {
            // The part is always named FileUpload1.
            ByteArrayContent parte = new ByteArrayContent(fichero);
            parte.Headers.Add("Content-Disposition", "form-data; name=\"FileUpload1\"; filename=\"" + nombreFichero + "\"");
            formulario.Add(parte);
        }
        // Posts to the form's own action, HTML-decoded and resolved against the current URL. For
        // example, ./Pagina.aspx?a=1&amp;b=2 becomes Pagina.aspx?a=1&b=2 in the current folder.
        String accion = HttpUtility.HtmlDecode(Regex.Match(Html, "<form method=\"post\" action=\"([^\"]*)\"").Groups[1].Value);
        return Leer(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, accion)) { Content = formulario });
    }

    public Navegador Entrar(String email, String password)
    {
        return Abrir("Login.aspx").Enviar("UsuarioTextBox", email, "ContrasenaTextBox", password, "AceptarSbm", "OK");
    }

    /// <summary>
    /// El texto del elemento cuyo id termina en el dado, o null si no está en la página.
    /// </summary>
    public String Texto(String id)
    {
        // The optional prefix lets label1 match ids such as ctl00_ContentPlaceHolder1_label1. Only
        // the first match counts, and only text up to the first '<', so an element that starts
        // with a child tag yields an empty string.
        Match texto = Regex.Match(Html, "id=\"(?:\\w+_)?" + id + "\"[^>]*>([^<]*)<");
        return texto.Success ? HttpUtility.HtmlDecode(texto.Groups[1].Value) : null;
    }

    public List<String> Menu()
    {
        // Level-one menu links only, in page order.
        return Regex.Matches(Html, "<a class=\"level1\" href=\"[^\"]*\">([^<]*)<").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
    }

    private Navegador Leer(HttpRequestMessage peticion)
    {
        // The Referer is null on the first request of a new instance.
        peticion.Headers.Referrer = Url;
        // This blocks on the async send. The handler follows redirects, so the status checked
        // below is the final page's status.
        HttpResponseMessage respuesta = cliente.SendAsync(peticion).Result;
        // Any final status other than 200 fails the calling test at this point.
        Assert.Equal(HttpStatusCode.OK, respuesta.StatusCode);
        // After redirects RequestMessage is the last request, so Url is the page actually shown.
        Url = respuesta.RequestMessage.RequestUri;
        Bytes = respuesta.Content.ReadAsByteArrayAsync().Result;
        // Text is always decoded as UTF-8. Bytes keeps the raw content for binary pages.
        Html = Encoding.UTF8.GetString(Bytes);
        return this;
    }

    public static Object Consultar(String sql)
    {
        // Uses the first add element under connectionStrings, so the tests query the same database
        // as the site.
        String conexion = XDocument.Load(Path.Combine(Raiz, "src/web.config")).Descendants("connectionStrings").Elements("add").First().Attribute("connectionString").Value;
        using (NpgsqlConnection bd = new NpgsqlConnection(conexion))
        {
            bd.Open();
            // Returns the first column of the first row, or null when there are no rows.
            return new NpgsqlCommand(sql, bd).ExecuteScalar();
        }
    }

    /// <summary>
    /// El ID de un enlace de gestión: el texto cifrado con la clave de src/Claves, en Base64.
    /// </summary>
    public static String Cifrar(String texto)
    {
        // Line one is the key and line two the IV, both in hex. This is the layout
        // Criptography.Descifrar reads, so the site can decrypt the result.
        String[] claves = File.ReadAllLines(Path.Combine(Raiz, "src/Claves/claves.txt"));
        using (Aes aes = Aes.Create())
        {
            Byte[] datos = Encoding.UTF8.GetBytes(texto);
            Byte[] cifrado = aes.CreateEncryptor(Hexadecimal(claves[0]), Hexadecimal(claves[1])).TransformFinalBlock(datos, 0, datos.Length);
            // Escaped so the '+', '/' and '=' of Base64 survive as a query-string value.
            return Uri.EscapeDataString(Convert.ToBase64String(cifrado));
        }
    }

    private static Byte[] Hexadecimal(String texto)
    {
        // Two hex digits per byte, with an odd trailing digit dropped; for example, "a1b" gives
        // the single byte 0xA1. Unlike Criptography.Hexadecimal, the text is not trimmed.
        return Enumerable.Range(0, texto.Length / 2).Select(i => Convert.ToByte(texto.Substring(i * 2, 2), 16)).ToArray();
    }
}
