-- The HR tables that the full and final settlement page reads, for PostgreSQL.

-- The given SQL's isnull(a, b): a when it is not null, else b.
create function isnull(anyelement, anyelement) returns anyelement as 'select coalesce($1, $2)' language sql immutable;

create table staff_appl_master (
    appl_no varchar(20) primary key,
    appl_id varchar(20) not null
);

create table staff_appliedjobs (
    appl_no varchar(20) primary key
);

create table college_master (
    college_code varchar(10) primary key,
    college_name varchar(100) not null
);

create table dept_master (
    dept_code varchar(20) primary key,
    dept_name varchar(100) not null,
    college_code varchar(10) references college_master
);

create table desig_master (
    desig_code varchar(20) primary key,
    desig_name varchar(100) not null,
    college_code varchar(10) references college_master
);

create table staffcategory_master (
    category_code varchar(20) primary key,
    category_name varchar(100) not null,
    college_code varchar(10) references college_master
);

create table staffmaster (
    staff_code varchar(20) primary key,
    staff_name varchar(100) not null,
    appl_no varchar(20) references staff_appl_master,
    college_code varchar(10) not null,
    user_code varchar(20),
    dept_code varchar(20) references dept_master,
    desig_code varchar(20) references desig_master,
    staffcategory varchar(20) references staffcategory_master,
    stftype varchar(30),
    IsResign varchar(1),
    resign varchar(1),
    settled int not null default 0
);

create table stafftrans (
    staff_code varchar(20) references staffmaster
);
