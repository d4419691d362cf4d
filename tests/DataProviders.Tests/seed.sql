-- Test data of the data providers (PostgreSQL provider and the BigQuery replacement), loaded by
-- .ci/run and again by the tests; run as the rvtest role in database rvtest. Idempotent.
SET client_min_messages = warning;
DROP VIEW IF EXISTS public.sales_2024;
DROP FUNCTION IF EXISTS public.sales_in_region(text);
DROP TABLE IF EXISTS public.sales;
CREATE TABLE public.sales (
    id serial PRIMARY KEY,
    sale_date date NOT NULL,
    amount numeric(10, 2),
    region text,
    shipped boolean
);
INSERT INTO public.sales (sale_date, amount, region, shipped) VALUES
    ('2023-03-15', 100.50, 'North', true),
    ('2023-07-01', 200.00, 'South', false),
    ('2024-01-10', 50.25, 'North', true),
    ('2024-02-20', 75.00, 'North', false),
    ('2024-02-28', 300.00, 'South', true),
    ('2024-05-05', NULL, 'O''Brien', NULL);
CREATE VIEW public.sales_2024 AS SELECT * FROM public.sales WHERE sale_date >= '2024-01-01';
CREATE FUNCTION public.sales_in_region(p_region text)
    RETURNS TABLE (sale_date date, amount numeric)
    LANGUAGE sql STABLE
    AS $$ SELECT s.sale_date, s.amount FROM public.sales s WHERE s.region = p_region ORDER BY s.sale_date $$;

-- The BigQuery replacement's dataset "sales_ds": its tables, a view and its ML models.
DROP SCHEMA IF EXISTS sales_ds CASCADE;
CREATE SCHEMA sales_ds;
CREATE TABLE sales_ds.orders (
    order_date date,
    amount double precision,
    region text,
    created_at timestamp
);
INSERT INTO sales_ds.orders VALUES
    ('2024-01-05', 10.5, 'North', '2024-01-05 08:30:00'),
    ('2024-01-20', 20, 'South', '2024-01-20 09:00:00'),
    ('2024-02-03', 30, 'North', '2024-02-03 10:15:00'),
    ('2024-02-14', 40, 'North', '2024-02-14 11:45:00'),
    ('2024-03-01', 50, 'South', NULL);
CREATE VIEW sales_ds.north_orders AS SELECT * FROM sales_ds.orders WHERE region = 'North';
CREATE TABLE sales_ds._models (
    model_id text PRIMARY KEY,
    model_type text,
    last_modified_ms bigint,
    feature_columns text,
    label_columns text
);
INSERT INTO sales_ds._models VALUES
    ('amount_forecast', 'LINEAR_REGRESSION', 1706745600500, 'region:STRING,order_date:DATE', 'predicted_amount:FLOAT64');
