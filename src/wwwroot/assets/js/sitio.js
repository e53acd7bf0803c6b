// Funciones de página que los componentes llaman por JS interop. jQuery y jquery-confirm
// los importa el layout como módulos (/assets/js/jquery.min.js, /assets/js/jquery-confirm.min.js).
// Los diálogos van en document.body: la página de registro tiene su propio <body> y con el
// selector 'body' se abrirían dos veces.

/** Pregunta al comprador con un diálogo de jquery-confirm; resuelve true si acepta. */
window.ConfirmarAccion = function (titulo, html) {
    return new Promise(function (resolver) {
        $.confirm({
            title: titulo,
            content: html,
            type: 'orange',
            columnClass: 'col-md-6 col-md-offset-3',
            container: document.body,
            buttons: {
                si: { text: 'Sí', btnClass: 'btn-orange', action: function () { resolver(true); } },
                no: { text: 'No', action: function () { resolver(false); } }
            }
        });
    });
};

/** Muestra un mensaje de error. */
window.NotificacionMensajeError = function (titulo, html) {
    $.alert({ title: titulo, content: html, type: 'red', columnClass: 'col-md-6 col-md-offset-3', container: document.body });
};

/** Envía el formulario de pago a la pasarela. */
window.ProcesarPagoPasarela = function (idFormulario) {
    document.getElementById(idFormulario).submit();
};

/** Marca el enlace seleccionado entre los de la clase remueve-seleccion. */
window.SeleccionarFila = function (id) {
    document.querySelectorAll('.remueve-seleccion').forEach(function (enlace) {
        enlace.classList.remove('fila-seleccionada');
    });
    document.getElementById(id).classList.add('fila-seleccionada');
};

/** Guarda como archivo .pdf el soporte de la póliza que llega en base64. */
window.DescargarCoberturas = function (contenido) {
    var enlace = document.createElement('a');
    enlace.href = 'data:application/pdf;base64,' + contenido;
    enlace.download = 'SoporteCompra.pdf';
    document.body.appendChild(enlace);
    enlace.click();
    enlace.remove();
};
