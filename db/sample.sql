-- Sample rows: two colleges' staff, with one row for each rule the page applies.
insert into staff_appl_master (appl_no, appl_id) values
    ('A1', 'A1'), ('A2', 'A2'), ('A3', 'A3'), ('A4', 'A4'), ('A5', 'A5'), ('A6', 'A6'),
    ('A7', 'A7'), ('A8', 'A8'), ('A9', 'A9'), ('A10', 'A10');
insert into staff_appliedjobs (appl_no) select appl_id from staff_appl_master;

insert into college_master (college_code, college_name) values ('13', 'Arts College'), ('14', 'Engineering College');
insert into dept_master (dept_code, dept_name, college_code) values
    ('D1', 'Mathematics', '13'), ('D2', 'Physics', '13'), ('D3', 'Mechanical', '14');
insert into desig_master (desig_code, desig_name, college_code) values
    ('G1', 'Professor', '13'), ('G2', 'Lecturer', '13'), ('G3', 'Assistant Professor', '14');
insert into staffcategory_master (category_code, category_name, college_code) values
    ('C1', 'Teaching', '13'), ('C2', 'Non Teaching', '13'), ('C3', 'Teaching', '14');

insert into staffmaster (staff_code, staff_name, appl_no, college_code, user_code, dept_code, desig_code, staffcategory, stftype, IsResign, resign, settled) values
    ('S001', 'Anand', 'A1', '13', 'G5', 'D1', 'G1', 'C1', 'Permanent', null, null, 0),
    ('S002', 'Bala', 'A2', '13', 'U1', 'D2', 'G2', 'C2', 'Temporary', '0', '0', 0),
    ('S003', 'Chitra', 'A3', '13', 'G5', 'D1', 'G1', 'C1', 'Permanent', '1', '0', 0),
    ('S004', 'Devi', 'A4', '13', 'G5', 'D2', 'G2', 'C1', 'Permanent', '0', '1', 0),
    ('S005', 'Elan', 'A5', '13', 'G5', 'D1', 'G1', 'C1', 'Permanent', '0', '0', 1),
    ('S006', 'Farook', 'A6', '13', 'G5', 'D1', 'G1', 'C2', 'Consulting', '0', '0', 0),
    ('S007', 'O''Neil', 'A7', '13', 'G5', 'D2', 'G2', 'C1', 'Temporary', '0', '0', 0),
    ('R001', 'Ravi', 'A8', '13', 'U1', 'D1', 'G1', 'C2', 'Permanent', '0', '0', 0),
    ('S101', 'Gita', 'A9', '14', 'U2', 'D3', 'G3', 'C3', 'Permanent', '0', '0', 0),
    ('S102', 'Hari', 'A10', '14', 'U2', 'D3', 'G3', 'C3', 'Consulting', '0', '0', 0);
insert into stafftrans (staff_code) select staff_code from staffmaster;
