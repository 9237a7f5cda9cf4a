SET client_min_messages = warning;
-- Sample data of the SQL assistant: customers, products and their orders.
DROP TABLE IF EXISTS orders;
DROP TABLE IF EXISTS product;
DROP TABLE IF EXISTS customer;

CREATE TABLE customer (
    cust_id      integer      NOT NULL PRIMARY KEY,
    name         varchar(30)  NOT NULL,
    city         char(20),
    credit_limit numeric(9,2),
    since        date
);

CREATE TABLE product (
    prod_id  char(6)      NOT NULL PRIMARY KEY,
    descr    varchar(40)  NOT NULL,
    price    numeric(7,2) NOT NULL
);

CREATE TABLE orders (
    order_no   integer  NOT NULL PRIMARY KEY,
    cust_id    integer  NOT NULL REFERENCES customer (cust_id),
    prod_id    char(6)  NOT NULL REFERENCES product (prod_id),
    qty        smallint NOT NULL,
    order_date date     NOT NULL
);

INSERT INTO customer VALUES
    (1, 'Abbott Tools',     'Leeds',      5000.00, '2015-03-01'),
    (2, 'Baker and Sons',   'York',       2500.00, '2018-07-15'),
    (3, 'Carver Ltd',       'Leeds',     12000.00, '2012-11-30'),
    (4, 'Dawson Supplies',  'Hull',        800.00, '2021-01-04'),
    (5, 'Ellis Engineering','York',       7500.00, '2019-05-20');

INSERT INTO product VALUES
    ('HAM001', 'Claw hammer',      12.50),
    ('SAW002', 'Panel saw',        24.99),
    ('DRL003', 'Cordless drill',   89.00),
    ('SCR004', 'Screwdriver set',  15.75);

INSERT INTO orders VALUES
    (1001, 1, 'HAM001', 10, '2024-01-10'),
    (1002, 3, 'DRL003',  2, '2024-01-12'),
    (1003, 2, 'SAW002',  5, '2024-02-03'),
    (1004, 3, 'SCR004', 20, '2024-02-14'),
    (1005, 5, 'HAM001',  4, '2024-03-01'),
    (1006, 1, 'DRL003',  1, '2024-03-22');

GRANT SELECT, INSERT, UPDATE, DELETE ON customer, product, orders TO quabevex;
