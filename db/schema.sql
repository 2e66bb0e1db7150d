-- PostgreSQL schema of the messys* tables; each table keyed by its class's KeyList.
create table if not exists messys01h (
	modul_no text primary key,
	modul_nm text,
	modul_index integer
);
create table if not exists messys02h (
	prog_no text primary key,
	modul_no text,
	prog_nm text,
	seq_no integer,
	prog_ph text,
	prog_app text,
	prog_cls text,
	prog_st text,
	prog_yn text
);
create table if not exists messys03h (
	prog_no text,
	form_no text,
	obj_no text,
	caption text,
	obj_bo text,
	obj_ty text,
	primary key (prog_no, form_no, obj_no)
);
create table if not exists messys03d1 (
	prog_no text,
	form_no text,
	obj_no text,
	map_name text,
	col_index integer,
	enable text,
	primary key (prog_no, form_no, obj_no, map_name)
);
create table if not exists messys04h (
	user_no text primary key,
	user_pwd text,
	role_no text
);
create table if not exists messys05h (
	role_no text primary key,
	role_nm text
);
create table if not exists messys06h (
	role_no text,
	modul_no text,
	prog_no text,
	primary key (role_no, modul_no, prog_no)
);
create table if not exists messys06d1 (
	role_no text,
	prog_no text,
	form_no text,
	obj_no text,
	is_browse text,
	is_add text,
	is_del text,
	is_edit text,
	is_sure text,
	is_field text,
	primary key (role_no, prog_no, form_no, obj_no)
);
create table if not exists messys10h (
	pb_no text primary key,
	modul_no text,
	pb_value text
);
create table if not exists messys12h (
	tab_name text primary key,
	modul_no text
);
create table if not exists messys12d1 (
	tab_name text,
	fld_name text,
	fld_idx integer,
	primary key (tab_name, fld_name)
);
create table if not exists messys14h (
	sys_id text,
	sys_code text,
	sys_type text,
	sys_len integer,
	primary key (sys_id, sys_code)
);
create table if not exists messys15h (
	sys_id text,
	sys_code text,
	sys_yy text,
	sys_01 integer default 0,
	sys_02 integer default 0,
	sys_03 integer default 0,
	sys_04 integer default 0,
	sys_05 integer default 0,
	sys_06 integer default 0,
	sys_07 integer default 0,
	sys_08 integer default 0,
	sys_09 integer default 0,
	sys_10 integer default 0,
	sys_11 integer default 0,
	sys_12 integer default 0,
	sys_13 integer default 0,
	primary key (sys_id, sys_code, sys_yy)
);
create table if not exists messys16h (
	sys_id text,
	sys_code text,
	sys_yy text,
	sys_mm text,
	primary key (sys_id, sys_code, sys_yy, sys_mm)
);
create table if not exists mespbrem (
	code_no text,
	code_key text,
	remark text,
	primary key (code_no, code_key)
);
