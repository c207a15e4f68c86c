-- Tables that the reader uses, for MariaDB/MySQL. Load into an empty database:
--   mysql superticker < schema.sql

CREATE TABLE sr_users_hub (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  hub_name VARCHAR(255) NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE channel (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(255),
  hubID INT NULL,
  deleted TINYINT NOT NULL DEFAULT 0
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE program_rating (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  hubId INT NULL,
  code VARCHAR(50),
  disclaimer VARCHAR(1024)
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE program (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(255) NOT NULL,
  nameShort VARCHAR(45),
  duration INT,
  hubID INT NULL,
  sourceID INT NOT NULL,
  series TINYINT NOT NULL DEFAULT 0
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE program_episode (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  programID INT NOT NULL,
  seasonNumber INT,
  name VARCHAR(1024),
  number INT
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE program_schedule_master (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  channelID INT NOT NULL,
  programID INT NOT NULL,
  episodeID INT,
  start DATETIME NOT NULL,
  end DATETIME NOT NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE program_schedule (
  ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  channelID INT NOT NULL,
  programID INT NOT NULL,
  episodeID INT,
  msid INT,
  start DATETIME NOT NULL,
  end DATETIME NOT NULL
) DEFAULT CHARSET = utf8mb4;

-- Data sources that imported programs are filed under (SourceTracking).
CREATE TABLE source (
  id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  name VARCHAR(255) NOT NULL,
  description VARCHAR(1024),
  type VARCHAR(50) NOT NULL,
  url VARCHAR(1024),
  notes TEXT
) DEFAULT CHARSET = utf8mb4;

-- The latest heartbeat of each module (AgentStatus).
CREATE TABLE agent_status (
  module VARCHAR(100) NOT NULL PRIMARY KEY,
  running TINYINT NOT NULL,
  message VARCHAR(2048),
  next_run_minutes INT,
  updated DATETIME NOT NULL
) DEFAULT CHARSET = utf8mb4;
