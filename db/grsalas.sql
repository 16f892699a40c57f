-- GRSalas: tablas y datos necesarios para arrancar.

CREATE TABLE idioma (
    id_idioma integer PRIMARY KEY,
    cultura varchar(10) NOT NULL
);

CREATE TABLE usuario (
    id_usuario integer PRIMARY KEY,
    email varchar(100) NOT NULL UNIQUE,
    nombre varchar(50) NOT NULL,
    apellido1 varchar(50) NOT NULL,
    apellido2 varchar(50) NOT NULL,
    activo boolean NOT NULL
);

CREATE TABLE menu (
    id_menu integer PRIMARY KEY,
    texto varchar(50) NOT NULL,
    url varchar(200) NOT NULL,
    image varchar(200)
);

CREATE TABLE menu_idioma (
    id_menu integer REFERENCES menu,
    id_idioma integer REFERENCES idioma,
    texto varchar(50) NOT NULL,
    PRIMARY KEY (id_menu, id_idioma)
);

CREATE TABLE edificio (
    id_edificio integer PRIMARY KEY,
    desc_edificio varchar(100) NOT NULL
);

CREATE TABLE sala (
    id_sala integer PRIMARY KEY,
    desc_sala varchar(100) NOT NULL,
    ubicacion varchar(100) NOT NULL,
    email_responsable varchar(200) NOT NULL,
    id_edificio integer NOT NULL REFERENCES edificio
);

CREATE TABLE tipo_recurso (
    id_tipo_recurso integer PRIMARY KEY,
    desc_tipo_recurso varchar(100) NOT NULL
);

CREATE TABLE reserva (
    id_reserva integer PRIMARY KEY,
    id_sala integer NOT NULL REFERENCES sala,
    email_solicitante varchar(100) NOT NULL,
    email_peticionario varchar(100) NOT NULL
);

CREATE TABLE reserva_repeticion (
    id_reserva integer REFERENCES reserva,
    repeticion integer,
    id_sala integer NOT NULL REFERENCES sala,
    fecha date NOT NULL,
    hora_ini time NOT NULL,
    hora_fin time NOT NULL,
    estado char(1) NOT NULL DEFAULT 'P',
    PRIMARY KEY (id_reserva, repeticion)
);

CREATE TABLE reserva_repeticion_tipo_recurso (
    id_reserva integer,
    repeticion integer,
    id_tipo_recurso integer REFERENCES tipo_recurso,
    gestionado boolean NOT NULL DEFAULT FALSE,
    PRIMARY KEY (id_reserva, repeticion, id_tipo_recurso),
    FOREIGN KEY (id_reserva, repeticion) REFERENCES reserva_repeticion
);

INSERT INTO idioma VALUES (1, 'es-ES'), (2, 'en-GB');

INSERT INTO menu VALUES
    (10, 'Inicio', '~/Default.aspx', NULL),
    (20, 'Seleccionar fichero', '~/SeleccionarImagen.aspx', NULL),
    (30, 'Pruebas externas', '~/pruebasExternas.aspx', NULL);

INSERT INTO menu_idioma VALUES
    (10, 1, 'Inicio'), (10, 2, 'Home'),
    (20, 1, 'Seleccionar fichero'), (20, 2, 'Select file'),
    (30, 1, 'Pruebas externas'), (30, 2, 'External tests');

INSERT INTO edificio VALUES (1, 'Edificio Central');

INSERT INTO sala VALUES
    (1, 'Sala Azul', 'Planta 1', 'responsable@grsalas.es', 1),
    (2, 'Sala Verde', 'Planta 2', 'usuario@grsalas.es;responsable@grsalas.es', 1);

INSERT INTO tipo_recurso VALUES (1, 'Proyector'), (2, 'Catering');

INSERT INTO usuario VALUES
    (1, 'responsable@grsalas.es', 'Ana', 'García', 'López', TRUE),
    (2, 'usuario@grsalas.es', 'Luis', 'Martín', 'Ruiz', TRUE);

INSERT INTO reserva VALUES (1, 1, 'usuario@grsalas.es', 'cliente@empresa.com');

INSERT INTO reserva_repeticion VALUES
    (1, 1, 1, '2027-01-15', '10:00', '11:00', 'P'),
    (1, 2, 1, '2027-01-22', '10:00', '11:00', 'P');

INSERT INTO reserva_repeticion_tipo_recurso VALUES (1, 1, 1, FALSE);
