-- Sample rows: two colleges' staff, with one row for each rule the page applies.
insert into staff_appl_master (appl_no, appl_id) values
    ('A1', 'A1'), ('A2', 'A2'), ('A3', 'A3'), ('A4', 'A4'), ('A5', 'A5'), ('A6', 'A6'),
    ('A7', 'A7'), ('A8', 'A8'), ('A9', 'A9'), ('A10', 'A10');
insert into staff_appliedjobs (appl_no) select appl_id from staff_appl_master;

insert into desig_master (desig_code, desig_name) values
    ('G1', 'Professor'), ('G2', 'Lecturer'), ('G3', 'Assistant Professor');

insert into staffmaster (staff_code, staff_name, appl_no, college_code, user_code, desig_code, stftype, IsResign, resign, settled) values
    ('S001', 'Anand', 'A1', '13', 'G5', 'G1', 'Permanent', null, null, 0),
    ('S002', 'Bala', 'A2', '13', 'U1', 'G2', 'Temporary', '0', '0', 0),
    ('S003', 'Chitra', 'A3', '13', 'G5', 'G1', 'Permanent', '1', '0', 0),
    ('S004', 'Devi', 'A4', '13', 'G5', 'G2', 'Permanent', '0', '1', 0),
    ('S005', 'Elan', 'A5', '13', 'G5', 'G1', 'Permanent', '0', '0', 1),
    ('S006', 'Farook', 'A6', '13', 'G5', 'G1', 'Consulting', '0', '0', 0),
    ('S007', 'O''Neil', 'A7', '13', 'G5', 'G2', 'Temporary', '0', '0', 0),
    ('R001', 'Ravi', 'A8', '13', 'U1', 'G1', 'Permanent', '0', '0', 0),
    ('S101', 'Gita', 'A9', '14', 'U2', 'G3', 'Permanent', '0', '0', 0),
    ('S102', 'Hari', 'A10', '14', 'U2', 'G3', 'Consulting', '0', '0', 0);
insert into stafftrans (staff_code) select staff_code from staffmaster;
