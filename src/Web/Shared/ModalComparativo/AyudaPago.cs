/*
 * Renders the body of a payment-help dialog shown through Radzen's DialogService: a header image
 * and title, payment guidance with a video, and two buttons. All markup is built by hand in
 * BuildRenderTree. The injected DialogService is the only state the buttons touch: each one closes
 * the open dialog and returns a boolean to the code that opened it.
 */
#pragma warning disable CS1591
#pragma warning disable S1075

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using Radzen.Blazor;

namespace JalmeRex.Web.Shared.ModalComparativo
{
    public class AyudaPago : ComponentBase
    {

        #region Inyeccciones

        /// <summary>
        /// Blazor injects this after construction and before the first render, so the button
        /// handlers can rely on it being set.
        /// </summary>
        [Inject]
        DialogService Service { get; set; }

        #endregion

        #region Propiedades

        /// <summary>
        /// Se recibe el id del elemento
        /// </summary>
        [Parameter]
        public string id { get; set; }

        #endregion

        #region Renderizado

        /// <summary>
        /// Six nested divs are opened in order and closed together at the end, and every
        /// OpenElement needs a matching CloseElement. The sequence numbers 0 to 23 are fixed
        /// literals, so Blazor's diff can match frames across renders. When adding frames, keep the
        /// numbers constant and increasing rather than computing them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "style", "font-family: Gotham, 'Helvetica Neue, Helvetica, Arial, sans-serif'; color: #d5d6d8; color: #343d42; font-size: 14px; z-index: 999999");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "style", "width: 90%; height: 100% !important; margin-left: auto; margin-right: auto; background-color: #FFFFFF; justify-content: center; ");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "style", "height: auto;font-family: 'Lato', sans-serif;font-weight: 400;line-height: 1.2;color: #00374e;font-size: 14px;text-align: left;margin: 10px 0px 10px 0px;");

            builder.OpenElement(6, "div");
            // AddMarkupContent inserts the string as raw HTML without encoding, so any text edited
            // here must already be valid markup.
            builder.AddMarkupContent(7,
                "<div class=\"row\"><div class=\"col-sm-5\"><img src=\"https://www.aseguradora.example/documents/pqrd.jpg\" alt style=\"width:100%\"></div>\r\n" +
                "                    <div class=\"col-sm-7\"><br>\r\n" +
                "                        <br>\r\n" +
                "                        <center><h3 style=\"color:#ff6a00;vertical-align:middle\">Información de tu interes al momento de realizar tú pago</h3></center></div></div>\r\n" +
                "                ");

            builder.OpenElement(8, "div");
            builder.AddMarkupContent(9,
                "<p class=\"mt-1\">\r\n" +
                "                        Para nosotros es muy importante que cuentes con nosotros, por eso sigue las siguientes recomendaciones para finalizar\r\n" +
                "                        la adquisición de tu seguro correctamente.\r\n" +
                "                        <br>\r\n" +
                "                        <br>Recuerda que debes finalizar tu compra presionando el botón <b>Finalizar mi proceso.</b> ubicado en la parte inferior de la pagina\r\n" +
                "                        luego de la correcta aprobación de tú pago. <b>(Ver Video)</b>.\r\n" +
                "                    </p>\r\n" +
                "                    <video src=\"/assets/images/VideoWompi.mp4\" class=\"w-100 h-100\" controls=\"controls\"></video>\r\n" +
                "                    ");

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "style", "text-align:center");
            builder.AddAttribute(12, "class", "mt-2");

            builder.OpenComponent<RadzenButton>(13);
            builder.AddAttribute(14, "ButtonType", ButtonType.Button);
            // Close(false) closes the topmost dialog, and the caller awaiting OpenAsync receives
            // false, meaning the user declined to pay.
            builder.AddAttribute(15, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, _ => Service.Close(false)));
            builder.AddAttribute(16, "Text", "Cancelar");
            builder.AddAttribute(17, "Style", "color:white;background-color:#ff0000;margin:3px");
            builder.CloseComponent();

            builder.AddMarkupContent(18, "\r\n                        ");

            builder.OpenComponent<RadzenButton>(19);
            builder.AddAttribute(20, "ButtonType", ButtonType.Button);
            // Close(true) hands true back to the opener, which treats it as the signal to go ahead
            // with payment.
            builder.AddAttribute(21, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, _ => Service.Close(true)));
            builder.AddAttribute(22, "Text", "Continuar con el pago");
            builder.AddAttribute(23, "Style", "color:white;background-color:#ff6a00;margin:3px");
            builder.CloseComponent();

            // Closes the elements in reverse order: the button container (sequence 10) first, then
            // the divs opened at 8, 6, 4, 2 and finally 0.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        #endregion
    }
}
