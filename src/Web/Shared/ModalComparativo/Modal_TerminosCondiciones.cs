/*
 * Renders a Spanish-language terms-and-conditions text for a web portal as one fixed block of
 * HTML. Three style constants hold the inline CSS for section headings, body paragraphs and
 * lettered item markers. They are spliced into the Contenido constant, and because every part is
 * const, the compiler joins them into a single string. BuildRenderTree hands that string to the
 * renderer as one markup frame, so editing the legal text or its look means editing these literals
 * and recompiling.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;


namespace JalmeRex.Web.Shared.ModalComparativo
{
    /// <summary>
    /// A component with no parameters, state or event handlers that renders one fixed block of
    /// HTML. Because nothing here ever changes, each render emits identical markup. Nothing in this
    /// class ever calls StateHasChanged, so the component never re-renders on its own.
    /// </summary>
    public class Modal_TerminosCondiciones : ComponentBase
    {
        /// <summary>
        /// Inline CSS for each section heading. It is heavier (800) and larger (18px) than the 14px
        /// body text, and the 20px left padding indents headings relative to the paragraphs below
        /// them. It is used for five titled sections and for one empty div at the very end. The
        /// value sits inside a double-quoted style attribute, so it may contain single quotes, as
        /// around Lato, but never a double quote. Every declaration ends in a semicolon, so more
        /// declarations can be appended after it safely.
        /// </summary>
        private const string EstiloTituloSeccion = @"height: auto;font-family: 'Lato', sans-serif;font-weight: 800;line-height: 1.2;color: #00374e;font-size: 18px;text-align: left;margin-top: 5px;padding-left: 20px;";

        /// <summary>
        /// Body-text CSS: weight 400, 14px, left-aligned, with 10px top and bottom margins and no
        /// side margins. It styles the opening notice and each section body. The enclosing wrapper
        /// div repeats most of these values inline but with text-align: justify, so changing this
        /// constant does not change the wrapper. The inner divs that use this constant set their
        /// own left alignment. The license-contract paragraph, which has only a class and no inline
        /// style, inherits from the wrapper instead.
        /// </summary>
        private const string EstiloParrafo = @"height: auto;font-family: 'Lato', sans-serif;font-weight: 400;line-height: 1.2;color: #00374e;font-size: 14px;text-align: left;margin: 10px 0px 10px 0px;";

        /// <summary>
        /// Orange, semibold 14px CSS for the lettered markers such as (a) and (b). It is used on
        /// both strong and span elements and has no margins or alignment because the markers sit
        /// inline at the start of a sentence. The orange matches the title and the banner
        /// background in Contenido. The (d) marker in the acceptance section carries its own inline
        /// copy of these values instead of this constant, so a change here will not reach that
        /// marker.
        /// </summary>
        private const string EstiloLiteral = @"height: auto;font-family: 'Lato', sans-serif;color: #FF7500;font-weight: 600;line-height: 1.2;font-size: 14px;";

        /// <summary>
        /// The whole document as one verbatim string. Inside it, each pair of double quotes yields
        /// one literal quote, and a single quote character would end the literal. The splice
        /// pattern style=""" + EstiloParrafo + @"""&gt; works as follows: the first "" gives the
        /// opening attribute quote, the third " closes the literal, and after the constant, @""""
        /// opens a new literal whose first "" closes the attribute. The result is style="height:
        /// auto;...;margin: 10px 0px 10px 0px;"&gt;. Entities such as &amp;ldquo; are left for the
        /// browser to decode, while accented letters are stored directly in the string. The last
        /// three topics are bullet items inside the exclusions body, not titled sections.
        /// </summary>
        private const string Contenido = @"<div style=""font-family: Gotham, 'Helvetica Neue, Helvetica, Arial, sans-serif'; color: #d5d6d8; color: #343d42; font-size: 14px; z-index: 999999"">
    <div style=""width: 90%; font-family: 'Lato', sans-serif; height: 100% !important; margin-left: auto; margin-right: auto; background-color: #FFFFFF; justify-content: center; "">
        <div>
            <center>
                <img src=""/assets/images/logo_brarano.png"" width=""180"">
                <h3><b style=""color:#FF7500"">Términos y Condiciones</b></h3>
            </center>
        </div>
        <div style=""height: auto;font-family: 'Lato', sans-serif;font-weight: 400;line-height: 1.2;color: #00374e;font-size: 14px;text-align: justify;margin: 10px 0px 10px 0px;"">
            <div style=""" + EstiloParrafo + @""">
                <strong>IMPORTANTE, </strong>Utilizar el portal web implica que
                acepta las siguientes condiciones:
            </div>
            <div class=""mt-3"" style=""height: auto;font-family: 'Lato', sans-serif;color: #FFFFFF;font-weight: 900;line-height: 1.2;font-size: 16px;text-align: center;background-color: #FF7500;
                                    padding: 10px 0px 10px 0px;border-top-left-radius: 30px;border-top-right-radius: 30px;margin-top: 10px; padding: 10px 0px 10px 0px;border-top-left-radius: 30px;border-top-right-radius: 30px;margin-top: 10px;"">
                Contrato de licencia portal web
            </div>
            <div class=""text"">
                Por favor, lea detenidamente este contrato de licencia de uso de
                software/aplicación (“licencia”). El uso, instalación, descarga, acceso o
                cualquier otra acción sobre este software/aplicación móvil se interpretará como
                un hecho inequívoco de la aceptación de los términos y condiciones de esta
                licencia, aun cuando no se haya manifestado de forma expresa tal aceptación.
                <br><br> Si no acepta los términos y condiciones de la licencia, no use,
                descargue, acceda, ni utilice el software/aplicación e informe de forma
                inmediata su no aceptación a través del correo electrónico <strong><a href=""mailto:servicioalcliente@aseguradora-ejemplar.example"" style=""color: #FF7500"">servicioalcliente@aseguradora-ejemplar.example</a></strong>,
                indicando voluntariamente la razón de rechazo, inconformidad o aclaración sobre
                algún componente del presente contrato.
            </div>
            <div style=""" + EstiloTituloSeccion + @"""><strong>Aceptación de términos y condiciones</strong></div>
            <div style=""" + EstiloParrafo + @""">
                <p>
                    Aseguradora Ejemplar es una entidad aseguradora, organizada como
                    sociedad anónima que, como consecuencia de la participación mayoritaria del
                    estado colombiano en su capital, a través del Ministerio de Hacienda y
                    Crédito Público, tiene el carácter de entidad descentralizada indirecta del
                    nivel nacional, con personería jurídica, autonomía administrativa y capital
                    independiente (&ldquo;Aseguradora Ejemplar&rdquo;).<br><br> En cumplimiento de sus
                    obligaciones como entidad vigilada por la Superintendencia Financiera de
                    Colombia, Aseguradora Ejemplar cuenta con políticas y procedimientos para la
                    Administración del Riesgo de lavado de Activos y Financiación del
                    Terrorismo- SARLAFT, conforme a las reglas y normatividad aplicables a la
                    actividad aseguradora.<br> Con este fin, Aseguradora Ejemplar le asignará un usuario con
                    su respectiva clave de acceso al portal web, el cual solo se encontrará
                    disponible en línea a través de la ruta www.portal-ejemplar.example, o la ruta que
                    para ello disponga Aseguradora Ejemplar.<br><br><strong style=""" + EstiloLiteral + @""">
                        (a)
                    </strong>El
                    Usuario se obliga a mantener la confidencialidad de las claves de acceso que
                    le sean asignadas o entregadas en el uso del portal web, y a utilizarlas
                    únicamente para el desarrollo de la finalidad del portal web, de acuerdo con
                    los términos y condiciones de esta Licencia.<br><br><strong style=""" + EstiloLiteral + @""">(b)</strong>
                    El usuario declara que conoce que todos los
                    derechos del portal web incluyendo, sin carácter limitativo, los diseños,
                    textos gráficos, símbolos, marcas, iconos, imágenes, vídeos, archivos de
                    audio, código fuente, código objeto, derecho de autor, (en general los
                    contenidos o derechos de propiedad intelectual) son de propiedad de Aseguradora Ejemplar
                    y que la Licencia otorgada se limita al uso del mismo. En consecuencia,
                    Aseguradora Ejemplar conservará en todos los casos la propiedad del portal web y se
                    reserva todos los derechos no concedidos al Usuario de forma expresa. El
                    Usuario acepta que las condiciones de esta Licencia se aplicarán a todas las
                    funcionalidades del portal web.<br><br><span style=""" + EstiloLiteral + @""">(c)</span>
                    Este
                    portal web puede tener enlaces a otros sitios web de interés o a documentos
                    localizados en otras sitios web de propiedad de otras entidades, personas u
                    organizaciones diferentes a la Compañía con lo cual, solamente por el hecho
                    de que el usuario acceda a otro portal web o a un documento individual
                    localizado en otra página, a través de un link o un vínculo establecido en
                    el portal web de Aseguradora Ejemplar el usuario deberá someterse a las condiciones de
                    uso y a la política de privacidad de la página web a la que envía el link.
                    La Compañía no se hace responsable ni garantiza el adecuado funcionamiento o
                    accesibilidad de los sitios web vinculados; ni sugiere, invita o recomienda
                    la visita de las mismas, por lo que tampoco será responsable del resultado
                    obtenido.<br><br><span style=""height: auto; font-family: 'Lato', sans-serif; font-family:'Lato', sans-serif; color: #FF7500; font-weight: 600; line-height: 1.2; font-size: 14px;"">(d)</span>
                    El Usuario declara que
                    Aseguradora Ejemplar puede, a su entera discreción, actualizar y modificar en cualquier
                    momento y de cualquier forma, de manera unilateral y sin previo aviso, las
                    presentes condiciones de uso y los contenidos del Formulario.<br><br>
                    Aseguradora Ejemplar solicita al visitante y al usuario de esta página, que lean
                    detallada y juiciosamente estas condiciones y la política de privacidad,
                    antes de iniciar su exploración o utilización. Si no está de acuerdo con
                    estas condiciones o con cualquier disposición de la política de privacidad,
                    le sugerimos que se abstenga de acceder o navegar por la página web de
                    nuestra entidad.
                </p>
            </div>

            <div style=""" + EstiloTituloSeccion + @"""><strong>Propiedad del portal web - Copyright</strong></div>

            <div style=""" + EstiloParrafo + @""">
                <p>
                    Este sitio de Internet y su contenido son de propiedad de Aseguradora Ejemplar. Está
                    prohibida su reproducción total o parcial, su traducción, inclusión,
                    transmisión, almacenamiento o acceso a través de medios analógicos,
                    digitales o de cualquier otro sistema o tecnología creada, sin autorización
                    previa y escrita de Aseguradora Ejemplar. <br>
                    <br> Con respecto a los contenidos que aparecen en el portal web de Aseguradora Ejemplar
                    S.A., el usuario se obliga a: <br> Usar los contenidos
                    de forma correcta y lícita. <br>
                    <br> No suprimir, eludir, o manipular el copyright (derechos de autor) y
                    demás datos que identifican los derechos de Aseguradora Ejemplar. <br>
                    <br> No emplear los contenidos y, en particular, la información de cualquier
                    otra clase obtenida a través de Aseguradora Ejemplar o de los servicios, para emitir
                    publicidad. <br>
                    <br> Aseguradora Ejemplar no será responsable por el uso indebido que hagan los usuarios
                    del contenido de su portal web. <br>
                    <br> El visitante o usuario del portal web se hará responsable por cualquier
                    uso indebido, ilícito o anormal que haga de los contenidos, información o
                    servicios del portal web de Aseguradora Ejemplar. El visitante o usuario del sitio,
                    directa o por interpuesta persona, no atentará de ninguna manera contra el
                    portal web de Aseguradora Ejemplar, contra su plataforma tecnológica, contra sus
                    sistemas de información ni tampoco interferirá en su normal funcionamiento.
                    <br>
                    <br> El visitante o el usuario del sitio, no alterará, bloqueará o realizará
                    cualquier otro acto que impida mostrar o acceder a cualquier contenido,
                    información o servicios del portal web Aseguradora Ejemplar, o que estén incorporados en
                    las páginas web vinculadas. <br>
                    <br> El visitante o el usuario del portal web de Aseguradora Ejemplar no enviará o
                    transmitirá en este portal web o hacia el mismo, a otros usuarios o a
                    cualquier persona, cualquier información de alcance obsceno, difamatorio,
                    injuriante, calumniante o discriminatorio contra Aseguradora Ejemplar sus funcionarios o
                    contra los responsables de la administración del portal web. <br>
                    <br> El visitante o el usuario del portal web de Aseguradora Ejemplar no incurrirá en y
                    desde el mismo, en conductas ilícitas como daños o ataques informáticos,
                    interpretación de comunicaciones, infracciones al derecho de autor, uso no
                    autorizado de terminales, usurpación de identidad, revelación de secretos o
                    falsedad en los documentos.
                </p>
            </div>

            <div style=""" + EstiloTituloSeccion + @"""><strong>Habeas data y privacidad</strong></div>

            <div style=""" + EstiloParrafo + @""">
                <p>
                    Aseguradora Ejemplar deja expreso que la información que el usuario registra en el Portal
                    web es de su propiedad exclusiva y que autoriza a Aseguradora Ejemplar para acceder a la
                    información y contenidos guardados en el portal web, para fines estadísticos
                    y para gestión de su sistema de administración del riesgo de lavado de
                    activos y financiación del terrorismo. El uso de la información y contenidos
                    estará limitado a lo expresado en este numeral. Aseguradora Ejemplar no podrá circular
                    la información para ningún otro fin que el expresamente manifestado en este
                    numeral. Si la finalidad o uso de la información autorizado a Aseguradora Ejemplar se
                    modifica en forma alguna,
                    Aseguradora Ejemplar informará de ello al Usuario, y no podrá hacer uso de la
                    información sin la expresa autorización del mismo. <br>
                    <br> Aseguradora Ejemplar como encargado de los datos personales que se suministren
                    mediante el portal web, realizará el tratamiento de la información bajo las
                    medidas necesarias para garantizar la seguridad de la información
                    suministrada, con el propósito de evitar su tratamiento no autorizado o
                    indebido. <br>
                    <br> Se entiende por información personal aquella suministrada por el
                    Usuario para el registro, la cual incluye datos como nombre, identificación,
                    edad, género, dirección, correo electrónico y teléfono. <br> En virtud de lo
                    anterior, Aseguradora Ejemplar se compromete a: <br>
                    <br> Dar a la información exclusivamente el tratamiento debido y previsto
                    para el servicio del software tales como recolección, almacenamiento,
                    supresión y conservación y se compromete a no utilizarlos o aplicarlos con
                    fines diferentes; <br>
                    <br> Informar a cada uno de sus funcionarios, proveedores, aliados que
                    tengan acceso a los datos personales sobre la finalidad y tratamiento que se
                    le debe dar y el carácter confidencial los mismos; <br> Atender por su
                    propia cuenta y riesgo cualquier requerimiento por temas de Habeas
                    data que realice un titular del dato personal, tercero directamente afectado
                    o cualquier autoridad; <br>
                    <br> Cumplir todas las obligaciones que le son inherentes como responsable
                    del tratamiento, según las disposiciones legales aplicables establecidas en
                    el artículo 18 de la ley 1581 de 2012. <br> El Usuario reconoce que el
                    ingreso de información personal lo realiza
                    de manera voluntaria y ante la solicitud de requerimientos
                    específicos por Aseguradora Ejemplar para realizar un trámite o para acceder a los
                    mecanismos interactivos. <br>
                    <br> El usuario también comprende que los datos por él consignados harán
                    parte de un archivo y/o base de datos que podrá ser usado por Aseguradora Ejemplar para
                    efectos de surtir determinado proceso. <br>
                    <br> Aseguradora Ejemplar no podrá garantizar la disponibilidad de los servicios en
                    línea y de la información que los usuarios requieran en determinado momento.
                    Tampoco incurrirá en responsabilidad con el usuario o terceros, cuando su
                    portal web no se encuentre disponible. <br>
                    <br> Aseguradora Ejemplar ha adoptado los niveles de seguridad de protección de los
                    datos personales legalmente requeridos, instalando las medidas técnicas y
                    organizativas necesarias para evitar la pérdida, mal uso, alteración, acceso
                    no autorizado y robo de los datos facilitados.
                    <br>
                    <br> Aseguradora Ejemplar podrá utilizar cookies durante la prestación de servicios en
                    su Portal web.
                </p>
            </div>

            <div style=""" + EstiloTituloSeccion + @"""><strong>Firma electrónica</strong></div>

            <div style=""" + EstiloParrafo + @""">
                <p>
                    El usuario acepta que el Formulario será diligenciado y firmado a través de
                    una firma electrónica o digital proporcionada por Aseguradora Ejemplar. El uso de la
                    firma electrónica o digital será vinculante, y para todos los efectos
                    reemplazará su firma física, con todos los efectos jurídicos asociadas a la
                    misma. De esta forma, reconoce que las transacciones efectuadas con su firma
                    electrónica o digital son realizadas de manera personal y/o bajo su control
                    y responsabilidad. <br>
                    <br> El usuario autoriza que la firma electrónica o digital sea almacenada,
                    conservada y consultada para verificar su autenticidad. <br> El usuario se
                    obliga a: <br>
                    <br> Mantener el control y la custodia de ella y de los actos de creación de
                    la firma; <br>
                    <br> Actuar con la máxima diligencia para evitar la utilización no
                    autorizada de esta y de mis datos de creación, asumiendo las consecuencias
                    de cualquier falla; <br> Informar cualquier situación anormal que se
                    presente; <br>
                    <br> Utilizar la firma únicamente para los usos y conforme a las condiciones
                    convenidas con Aseguradora Ejemplar. <br>
                    <br> A solicitar la revocación de la firma frente a cualquier situación que
                    se presente y que pueda afectar la seguridad a los instrumentos de firmas o
                    las operaciones.
                </p>
            </div>

            <div style=""" + EstiloTituloSeccion + @"""><strong>Exclusión de garantías</strong></div>

            <div style=""" + EstiloParrafo + @""">
                <p>
                    <span style=""" + EstiloLiteral + @""">(a)</span>
                    El usuario reconoce y acepta de forma expresa
                    que, en la medida en que lo permita la ley vigente, el uso del portal web se
                    realizan a su entero riesgo, y que usted asume totalmente el riesgo relativo
                    a la calidad satisfactoria, el rendimiento, la exactitud y el esfuerzo. <br>
                    <br>
                    <span style=""" + EstiloLiteral + @""">(b)</span>
                    Dentro de los límites permitidos por la ley
                    vigente, el portal web se suministra &ldquo;tal y como se presentan&rdquo; y
                    &ldquo;según disponibilidad&rdquo;, con todos sus posibles defectos y sin
                    garantías de ningún tipo. Aseguradora Ejemplar excluye todas las garantías y condiciones
                    relativas al portal web, ya sean expresas, implícitas o legales, incluidas,
                    con carácter meramente enunciativo y no limitativo, la garantías y/o
                    condiciones de comerciabilidad, de calidad satisfactoria, de idoneidad para
                    un fin determinado, de exactitud y de no infracción de derechos de terceros.
                    <br>
                    <br>
                    <span style=""" + EstiloLiteral + @""">(c)</span>
                    Aseguradora Ejemplar no garantiza, sin perjuicio del uso
                    que el usuario haga del portal web que las funciones contenidas en el portal
                    web satisfagan sus necesidades, que el portal web funcione
                    ininterrumpidamente o sin errores, que todos los servicios sigan estando
                    disponibles, que los defectos del portal web sean corregidos, ni que el
                    portal web sea compatible o funcione con cualquier software, aplicación o
                    servicio de terceros. <br>
                    <br>
                    <span style=""" + EstiloLiteral + @""">
                        (d)
                    </span>Ninguna información o asesoramiento escrito
                    (físico o virtual) o verbal facilitados por Aseguradora Ejemplar o por un representante
                    autorizado de Aseguradora Ejemplar constituirán garantía alguna. En el supuesto de que
                    el portal web resultará ser defectuoso, Aseguradora Ejemplar hará la gestión de
                    solucionar los inconvenientes presentados siempre y cuando el portal web no
                    haya sido víctima de uso malintencionado o usado para fines diferentes a los
                    mencionados en este documento y se hayan acatado los requerimientos técnicos
                    mínimos para su funcionamiento desde su equipo de acceso y el cumplimiento
                    de este documento. <br>
                    <br>
                    <span style=""" + EstiloLiteral + @""">
                        (e)
                    </span>Aseguradora Ejemplar no controla ni garantiza la ausencia
                    de virus ni de otros elementos en los contenidos que puedan producir
                    alteraciones en su sistema informático (software y hardware) o en los
                    documentos electrónicos y ficheros almacenados en su sistema informático.
                    <br> En consecuencia con lo anterior, Aseguradora Ejemplar no se hará responsable de
                    ningún daño ocasionado en virtud de cualquier alteración que se haya
                    efectuado a los materiales o archivos de descarga suministrados directamente
                    por la entidad. <br>
                    <br>
                </p>
                <ul type=""disc""><li><strong>LÍMITE DE RESPONSABILIDAD</strong></li></ul>
                <p>
                    Aseguradora Ejemplar no será responsable en ningún caso, dentro de los límites legales
                    aplicables, de los daños personales o del lucro cesante o daño emergente, ni
                    de los daños especiales, directos o indirectos, incluidos, a título
                    enunciativo y no limitativo, los daños por lucro cesante, por el daños o la
                    pérdida de contenido, o por la interrupción de la actividad empresarial, o
                    bien de cualquier otro tipo de daños o pérdidas comerciales, resultantes o
                    relacionados con el uso o el mal uso del portal web, como quiera que haya
                    sido causado e independientemente de la teoría de la responsabilidad civil
                    (responsabilidad contractual o extracontractual, u otros) e incluso si se ha
                    informado a Aseguradora Ejemplar de la posibilidad de tales daños.
                </p>
                <br>
                <ul type=""disc""><li><strong>LEY APLICABLE</strong></li></ul>
                <p>
                    Estas condiciones serán gobernadas por las leyes de la República de Colombia,
                    en los aspectos que no estén expresamente regulados en ellas. <br> Para
                    cualquier efecto legal o judicial, el lugar de las presentes condiciones es
                    la ciudad de Bogotá, República de Colombia, y cualquier controversia que
                    surja de su interpretación o aplicación se someterá a los jueces de la
                    República de Colombia.
                </p>
                <br>
                <ul type=""disc""><li><strong>DURACIÓN Y TERMINACIÓN</strong></li></ul>
                <p>
                    La prestación del servicio del portal web de Aseguradora Ejemplar
                    S.A. tiene una duración indefinida. Sin embargo, la entidad podrá dar por
                    terminada o suspender la prestación de este servicio en cualquier momento.
                    En caso de que se llegue a presentar esta situación, Aseguradora Ejemplar informará
                    previamente sobre el hecho, para evitar mayores traumatismos.
                </p>
                <p>&nbsp; </p>
            </div>

            <div style=""" + EstiloTituloSeccion + @"""></div>
        </div>
    </div>
</div>";

        /// <summary>
        /// Replaces ComponentBase's default render, which emits nothing. Because the entire output
        /// is a single markup frame, the renderer treats it as opaque HTML. No Blazor event
        /// handler, binding or child component can live inside Contenido, only plain browser
        /// behaviour such as the mailto link and the image request. The image path is
        /// root-relative, so the browser resolves it against the site origin whatever page hosts
        /// this component. The outer div declares color twice, and under CSS rules the later
        /// declaration, #343d42, is the one that applies.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // AddMarkupContent inserts the string as raw HTML without encoding it. The tags,
            // entities such as &ldquo; and &nbsp;, and inline styles therefore reach the browser
            // exactly as written. Text added here must be valid HTML, and nothing from user input
            // may ever be concatenated into Contenido. The sequence number 0 is the only frame
            // this component emits, and it stays constant so the renderer can diff successive
            // renders. If more frames are added later, each one needs its own fixed, increasing
            // sequence number, not one computed at runtime.
            builder.AddMarkupContent(0, Contenido);
        }
    }
}
